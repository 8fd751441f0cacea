using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Electric.Logging;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    /// <summary>
    /// Holds the shared mapping from a source feature to an export object, plus the domain,
    /// manufacturer and date lookups the derived mappers use.
    /// </summary>
    public class BaseMapper
    {
        /// <summary>
        /// The source Feature (Belderix)
        /// </summary>
        public Feature SourceFeature;
        /// <summary>
        /// The target object (Adaptricity), it allows the common functionality of the classes
        /// </summary>
        public IAdaptricityObject TargetObject;
        /// <summary>
        /// Die aktuelle Verbindung
        /// </summary>
        public TBConnection Connection;

        /// <summary>
        /// Map logger from log4net
        /// </summary>
        public log4net.ILog MapLogger;

        /// <summary>
        /// Logger fuer Fehler beim Export
        /// </summary>
        public ExportLogger ExportLogger;
        private const string ATTRIBUTID = "FID";
        private const string ATTRIBUTNAME = "NAME_NUMBER";
        private const string ATTRIBUTDESCRIPTION = "NARRATIVE";

        /// <summary>
        /// Flag for successful check/validation
        /// </summary>
        public bool IsReadyForMapping = false;

        /// <summary>
        /// Constructer for the BaseMapper class
        /// </summary>
        /// <param name="source">The source feature</param>
        /// <param name="target">The target object</param>
        public BaseMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger)
        {
            SourceFeature = source;
            TargetObject = target;
            Connection = tbConnection;
            ExportLogger = exportLogger;
            // Readiness is decided once at construction; later changes to the public fields do not
            // update IsReadyForMapping.
            CheckIsReady();
        }

        /// <summary>
        /// Mapp the common attributes
        /// </summary>
        public virtual void MapFeature()
        {
            // Only id, name and description are mapped here; derived mappers override this to add
            // their own attributes.
            SetId();
            SetName();
            SetDescription();
        }

        /// <summary>
        /// Sets the id of the adaptricity object
        /// </summary>
        public void SetId()
        {
            TargetObject.SetId(SourceFeature.FID);
        }

        /// <summary>
        /// Sets the name of the target object
        /// </summary>
        public void SetName()
        {
            if (CheckAttribut(ATTRIBUTNAME))
            {
                // Attribute values are read through the Row cast of the feature.
                TargetObject.SetName(((Row)SourceFeature).Attributes[ATTRIBUTNAME].ValueString);
            }
            else
            {
                // Without a name the FID is used, so every exported object still gets a non-empty
                // name.
                TargetObject.SetName($"Objekt-ID {SourceFeature.FID}");
            }
        }

        public void SetDescription()
        {
            if (CheckAttribut(ATTRIBUTDESCRIPTION))
            {
                TargetObject.SetDescription(((Row)SourceFeature).Attributes[ATTRIBUTDESCRIPTION].ValueString);
            }
            else
            {
                // Without a narrative the feature class caption serves as description.
                TargetObject.SetDescription(SourceFeature.FeatureClass.Caption);
            }
        }

        public void SetBusId1(string busId1)
        {
            if (string.IsNullOrEmpty(busId1))
            {
                return;
            }
            TargetObject.SetBusId1(busId1);
        }

        public void SetBusId2(string busId2)
        {
            if (string.IsNullOrEmpty(busId2))
            {
                return;
            }
            TargetObject.SetBusId2(busId2);
        }

        /// <summary>
        /// Validates that all necessary parts are available
        /// </summary>
        private void CheckIsReady()
        {
            // Mapping must not run unless IsReadyForMapping is true; the other members dereference
            // SourceFeature and TargetObject without null checks.
            if (SourceFeature == null)
            {
                ExportLogger.Error(Resources.AdaptricityErrorSourceFeatureIsEmpty);
                IsReadyForMapping = false;
                return;
            }
            if (TargetObject == null)
            {
                ExportLogger.Error(Resources.AdaptricityErrorTargetFeatureIsEmpty);
                IsReadyForMapping = false;
                return;
            }
            IsReadyForMapping = true;
            return;
        }

        /// <summary>
        /// Uberpruft ob das Attribute vorhanden und nicht leer ist.
        /// </summary>
        /// <param name="attributName">Name des Attributes</param>
        /// <param name="withLogger">False wird nichts im Logger geschrieben wenn das Attribut nicht vorhanden ist</param>
        /// <returns></returns>
        public bool CheckAttribut(string attributName, bool withLogger = true)
        {
            if (!IsAttributExists(attributName))
            {
                if (withLogger)
                {
                    // Logging is skipped when the caller passes withLogger false, for attributes
                    // that are optional.
                    ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorAttributeMissing, attributName, SourceFeature.FeatureClass.Name));
                }
                return false;
            }

            // A present but DBNull attribute returns false without logging, unlike a missing
            // attribute.
            if(IsEmptyAttribut(attributName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  Überpruft ob ein Attribut vorhanden ist.
        /// </summary>
        /// <param name="name">Name des Attributes</param>
        /// <returns></returns>
        private bool IsAttributExists(string name)
        {
            return SourceFeature.Attributes.Contains(name);
        }

        /// <summary>
        /// Überprüft ob ein Attribute leer (null) ist.
        /// </summary>
        /// <param name="attributName">Name des Attributes</param>
        /// <returns></returns>
        private bool IsEmptyAttribut(string attributName)
        {
            return SourceFeature.Attributes[attributName].IsDBNull;
        }



        /// <summary>
        /// Gibt den Wert des gesuchten Attributes als String zurück.
        /// Im Fehlerfall wird ein leerer String zurück gegeben und 
        /// dies im Log protokolliert.
        /// </summary>
        /// <param name="attributName">Das Attribute an dem gesucht wird</param>
        /// <returns></returns>
        public string GetValueFromDomain(string attributName, string domainName)
        {
            if (!CheckAttribut(attributName))
            {
                return string.Empty;
            }
            // The attribute stores the domain entry id, so it is read as a long and resolved to
            // its display value.
            return GetValueFromDomain(SourceFeature.Attributes[attributName].ValueLong, domainName);
        }

        /// <summary>
        /// Holt sich den Wert zum Key
        /// </summary>
        /// <param name="domainEntryId"></param>
        /// <returns></returns>
        public string GetValueFromDomain(long domainEntryId, string domainName)
        {
            // Get the domain entries
            DomainEntries des = Connection.Domains[domainName].Entries;
            
            // If no Domaincvalues are available return empty string
            if (des.Count == 0)
            {
                return string.Empty;
            }

            // An id absent from the domain throws here; the error is logged and an empty string
            // returned, so one bad value does not stop the export.
            try
            {
                return des[domainEntryId].Value;
            }
            catch (Exception)
            {
                ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorReadingDomainValue, domainName, domainEntryId));
            }
            
            // Wenn kein Eintrag gefunden wurde leren Strin zurück geben
            return string.Empty;
        }

        /// <summary>
        /// Returns the kilo voltage from domain. id is the id of the domain value.
        /// The Id might not exist the ddomain or the priority is empyt.
        /// This depans an the datamodel version 01.04 or 01.05
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kiloVolt"></param>
        /// <returns></returns>
        public bool GetKiloVoltageFromDomain(long id, out double kiloVolt)
        {
            kiloVolt = 0;
            const string DOMAINNAME = "EL_VOLTAGE_TBD";
            // Get the domain entries
            DomainEntries des = Connection.Domains[DOMAINNAME].Entries;

            // If no Domainvalues are available return when the value has been asigned with 0.0
            if (des.Count == 0)
            {
                return false;
            }

            // A missing id in the domain throws on lookup; it is logged and false is returned
            // instead of aborting the export.
            try
            {
                long buf = des[id].Priority;

                // Priority holds the voltage in volts; zero, negative or -1 values mean no usable
                // voltage and give false with kiloVolt left at 0.
                if(buf < 1)
                {
                    // keine Wandlung wenn Value null oder -1 ist.
                    return false;
                }

                // Der Wert kann ohne Prefix ist nicht die konvertierte Spannung
                // Daher für den Export notwendig in kV umgewandelt
                decimal buf2 = Convert.ToDecimal(buf) / 1000;
                // Example: a priority of 16000 becomes 16 kV. Dividing as decimal avoids binary
                // rounding before the final double conversion.
                kiloVolt = Convert.ToDouble(buf2);
                return true;
            }
            catch (Exception)
            {
                ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorReadingDomainValue, DOMAINNAME, id));
            }

            // Wenn kein Eintrag gefunden wurde false zurück geben
            return false;
        }


        /// <summary>
        /// Ermittlet von dem Attribut den Hersteller,
        /// Bleibt es leer wird ein leerer String zurück gegeben
        /// </summary>
        /// <returns>Der Hersteller wie im TB_MANUFACTURER.COMPANY</returns>
        public string GetValueFromManufacturer()
        {
            string fidFieldName = "FID_MANUFACTURER";
            string className = "EL_MANUFACTURER";
            string companyName = "COMPANY";
            if (!CheckAttribut(fidFieldName))
            {
                return string.Empty;
            }
            // The manufacturer FID points into EL_MANUFACTURER; a missing feature or a null
            // COMPANY both give an empty string.
            Feature manuFeauture = Connection.FeatureClasses[className].GetFeature(
                SourceFeature.Attributes[fidFieldName].ValueLong);
            
            if (manuFeauture != null)
            {
                if(!manuFeauture.Attributes[companyName].IsDBNull)
                {
                    return manuFeauture.Attributes[companyName].ValueString;
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Ermittelt die Jahreszahl des Herstellungsdatums. Wenn Datum von Belderix den Vorgabewert von 01.01.1800 hat geht  man davon aus das noch kein Wert eingestellt wurde und gibt eine null zurück.
        /// </summary>
        /// <param name="dateTime">Das konvertierte Datum </param>
        /// <returns></returns>
        internal string GetYearFromDateTime(DateTime dateTime)
        {
            // 1 January 1800 is the default date for an unset value, so it returns null rather
            // than "1800". Only an exact match with a zero time of day counts.
            if (dateTime.Equals(new DateTime(1800,1,1)))
            {
                return null;
            }
            return dateTime.Year.ToString();
        }
    }
}
