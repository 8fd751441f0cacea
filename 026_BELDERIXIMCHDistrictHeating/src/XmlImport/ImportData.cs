/*
 * Imports customer rows from an XML file into the contact and feeder feature classes. RunXMLImport
 * runs three steps in order. ReadXML parses each row into an XmlEntryRow keyed by its object key.
 * WriteFeatures matches each key against feeders and contacts and sets attributes on the in-memory
 * features. SaveFeatures then writes the collected lists to the database. The dictionary and the
 * three feature lists are shared state that one step fills and the next reads, so the steps work
 * only in this order.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using BELDERIX.IM.CH.DistrictHeating.XmlImport.Extensions;

namespace BELDERIX.IM.CH.DistrictHeating.XmlImport
{
    class ImportData
    {
        /// <summary>
        /// Written unchanged into IS_CUSTOMER and ACTIVE on every contact the import touches.
        /// </summary>
        private const int isCustomer = 1;
        private const int active = 1;
        private string xmlFilePath;
        private string logerPathName;
        private TBConnection connection;
        private string documentName;
        private IProgressData progressbar;
        /// <summary>
        /// Keyed by XmlEntryRow.ObjectKey. ReadXML fills it and WriteFeatures walks through it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, XmlEntryRow> XmlEntryDictionary = new System.Collections.Generic.Dictionary<string, XmlEntryRow>();
        /// <summary>
        /// These three lists are filled by WriteFeatures and persisted by SaveFeatures. They hold
        /// existing contacts, existing feeders and newly created contacts.
        /// </summary>
        private FeatureList contactUpdateFeatures = new FeatureList();
        private FeatureList feederUpdateFeatures = new FeatureList();
        private FeatureList contactNewFeatures = new FeatureList();

        internal ImportData(string xmlFilePathCtor, TBConnection connectionCtor, IProgressData
            progressbarCtor, string logerPathNameCtor, string documentNameCtor)
        {
            this.xmlFilePath = xmlFilePathCtor;
            this.connection = connectionCtor;
            this.progressbar = progressbarCtor;
            this.logerPathName = logerPathNameCtor;
            this.documentName = documentNameCtor;
        }

        /// <summary>
        /// Returns true only if every step finishes and the log recorded no warning and no error. A
        /// missing feeder or a row without object_id therefore also gives false. Any exception
        /// other than an access error ends the run with false and writes no log entry from this
        /// method. A second call on the same instance adds the same keys to the dictionary again,
        /// so Dictionary.Add throws and the result is false.
        /// </summary>
        internal bool RunXMLImport()
        {
            var returnValue = true;

            // The log file is opened for appending, so each run writes below the output of earlier
            // runs.
            using (var logger = new FileLogger(new System.IO.StreamWriter(this.logerPathName, true), this.logerPathName, true))
            using (var customerFriendlyLogger = new CustomerFriendlyLogger(logger, false))
            {
                try
                {
                    customerFriendlyLogger.WriteHeader(Resources.genModulName, this.documentName);
                    this.ReadXML(customerFriendlyLogger);
                    this.WriteFeatures(customerFriendlyLogger);
                    this.SaveFeatures(customerFriendlyLogger);
                    customerFriendlyLogger.WriteFooter();
                    customerFriendlyLogger.WriteLine(string.Empty);
                }
                catch (UnauthorizedAccessException)
                {
                    // Logged against the XML file path, because ReadXML opens that file inside
                    // this try block.
                    customerFriendlyLogger.WriteError(string.Format(Resources.XmlImportErrorReadingFile, this.xmlFilePath));
                    returnValue = false;
                }
                catch
                {
                    returnValue = false;
                }

                if (customerFriendlyLogger.WarningCount > 0 || customerFriendlyLogger.ErrorCount > 0)
                {
                    returnValue = false;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Rows without a non-empty object_id are skipped with a warning. A second row with the
        /// same object key makes Dictionary.Add throw, which ends the whole import through the
        /// catch in RunXMLImport. The logged count covers only the rows that were added.
        /// </summary>
        private void ReadXML(ILogger logger)
        {
            this.progressbar.WriteStatus();
            this.progressbar.TaskName = "XML Import";
            this.progressbar.TaskStepName = Resources.XmlImportReadXml;
            var counter = 0;
            using (var fileStream = new FileStream(this.xmlFilePath, FileMode.Open, FileAccess.Read))
            {
                var xml = XDocument.Load(fileStream);

                this.progressbar.ResetCounters();
                // Descendants is enumerated twice: once here to size the progress bar and once by
                // the loop.
                this.progressbar.MaxFeatureCounter = xml.Descendants("row").Count();

                foreach (var xmlRow in xml.Descendants("row"))
                {
                    this.progressbar.FeatureCounterSetStep();

                    var objectId = this.GetXMLElementValue(xmlRow, "object_id");

                    if (objectId.Length > 0)
                    {
                        var objectIdExt = this.GetXMLElementValue(xmlRow, "object_id_ext");

                        var xmlEntryRow = new XmlEntryRow(objectId, objectIdExt);
                        xmlEntryRow.Narrative = this.GetXMLElementValue(xmlRow, "narrative");
                        xmlEntryRow.Street = this.GetXMLElementValue(xmlRow, "street");
                        xmlEntryRow.City = this.GetXMLElementValue(xmlRow, "city");
                        xmlEntryRow.DateOffer = this.GetXMLElementValue(xmlRow, "date_offer");
                        xmlEntryRow.DateOfferCancel = this.GetXMLElementValue(xmlRow, "date_offer_cancel");
                        xmlEntryRow.DatePreContract = this.GetXMLElementValue(xmlRow, "date_pre_contract");
                        xmlEntryRow.DateContract = this.GetXMLElementValue(xmlRow, "date_contract");
                        xmlEntryRow.Performance = this.GetXMLElementValue(xmlRow, "performance");
                        xmlEntryRow.ForerunTemperature = this.GetXMLElementValue(xmlRow, "forerun_temperature");
                        xmlEntryRow.RunbackTemperature = this.GetXMLElementValue(xmlRow, "runback_temperature");
                        xmlEntryRow.RunbackTempConst = this.GetXMLElementValue(xmlRow, "runbck_temp_const");

                        this.XmlEntryDictionary.Add(xmlEntryRow.ObjectKey, xmlEntryRow);
                        counter++;
                    }
                    else
                    {
                        logger.WriteWarning(Resources.XmlImportNoObjectId);
                    }
                }

                this.progressbar.CurrentFeatureCounter = this.progressbar.MaxFeatureCounter;
                this.progressbar.WriteStatus();
            }
            logger.WriteInformation(string.Format(Resources.XmlImportReadNodesCount, counter));
        }

        private string GetXMLElementValue(XElement element, string identifier)
        {
            // Finds the field element that carries an attribute whose value equals the identifier
            // and returns that element's text. For example, <field name="street">Main 5</field>
            // yields "Main 5" for "street". Any attribute can match, not only name. No match gives
            // an empty string, while two matching fields in one row make SingleOrDefault throw.
            var value = element.Elements("field").Attributes()?.SingleOrDefault(a => a.Value == identifier)?.Parent?.Value;
            return value ?? string.Empty;
        }

        /// <summary>
        /// Each dictionary entry needs an existing feeder whose OBJECT_ID equals the entry key;
        /// otherwise the entry is skipped with a warning. The contact with that key is updated, or
        /// created with OBJECT_ID and DATE_CREATION if it does not exist. At the end the method
        /// logs how many feeders were updated, how many contacts were updated and how many were
        /// created.
        /// </summary>
        private void WriteFeatures(ILogger logger)
        {
            this.progressbar.TaskStepName = Resources.XmlImportImportData;

            var fcContacts = this.connection.FeatureClasses["DH_CONTACT"];
            var fcFeeder = this.connection.FeatureClasses["DH_FEEDER"];
            // Both classes are loaded fully into memory once. Each entry is then matched by a
            // linear scan of these lists.
            var contacts = fcContacts.ToFeatureList();
            var feeders = fcFeeder.ToFeatureList();
            var countFeeder = 0;
            var countContracUpdate = 0;
            var countContactNew = 0;

            this.progressbar.ResetCounters();
            this.progressbar.MaxFeatureCounter = this.XmlEntryDictionary.Count;

            foreach (var dictEntry in this.XmlEntryDictionary)
            {
                this.progressbar.FeatureCounterSetStep();

                var xmlRow = dictEntry.Value;

                var contact = this.GetFeatureByObjectId(dictEntry.Key, contacts);
                var feeder = this.GetFeatureByObjectId(dictEntry.Key, feeders);

                if (feeder == null)
                {
                    logger.WriteWarning(string.Format(Resources.XmlImportFeederNotExisting, dictEntry.Key));
                    continue;
                }
                else
                {
                    // The feeder is queued and counted before its attributes are set. If a setter
                    // then throws, the warning is logged, but the feeder and any attributes
                    // already assigned stay in the update list.
                    this.feederUpdateFeatures.Add(feeder);
                    countFeeder++;
                    try
                    {
                        // A value that fails the setter's HasValue check leaves the attribute
                        // unchanged rather than clearing it.
                        this.SetIntAttribute(xmlRow.Performance, "PERFORMANCE", feeder);
                        this.SetDoubleAttribute(xmlRow.ForerunTemperature, "FORERUN_TEMPERATURE", feeder);
                        this.SetDoubleAttribute(xmlRow.RunbackTemperature, "RUNBACK_TEMPERATURE", feeder);
                        this.SetDoubleAttribute(xmlRow.RunbackTempConst, "RUNBACK_TEMP_CONST", feeder);
                        if (contact == null)
                        {
                            // For a new contact, the OBJECT_ID written is the full object key,
                            // which can include the ".ext" suffix built by XmlEntryRow.
                            contact = fcContacts.CreateFeature();
                            this.contactNewFeatures.Add(contact);
                            countContactNew++;
                            contact.Attributes["OBJECT_ID"].Value = dictEntry.Key;
                            contact.Attributes["DATE_CREATION"].Value = DateTime.Now;
                        }
                        else
                        {
                            this.contactUpdateFeatures.Add(contact);
                            countContracUpdate++;
                        }
                        this.SetStringAttribute(xmlRow.Street, "STREET", contact);
                        this.SetStringAttribute(xmlRow.City, "CITY", contact);
                        this.SetDateTimeAttribute(xmlRow.DateOffer, "DATE_OFFER", contact);
                        this.SetDateTimeAttribute(xmlRow.DateOfferCancel, "DATE_OFFER_CANCEL", contact);
                        this.SetDateTimeAttribute(xmlRow.DatePreContract, "DATE_PRE_CONTRACT", contact);
                        this.SetDateTimeAttribute(xmlRow.DateContract, "DATE_CONTRACT", contact);
                        // These three attributes are set on every matched contact, new or
                        // existing, whichever XML fields were present.
                        contact.Attributes["IS_CUSTOMER"].Value = isCustomer;
                        contact.Attributes["ACTIVE"].Value = active;
                        contact.Attributes["DATE_CHANGED"].Value = DateTime.Now;
                    }
                    catch
                    {
                        logger.WriteWarning(string.Format(Resources.XmlImportItemNotValid, dictEntry.Key));
                    }
                }
            }

            this.progressbar.CurrentFeatureCounter = this.progressbar.MaxFeatureCounter;
            this.progressbar.WriteStatus();

            logger.WriteInformation(string.Format(Resources.XmlImportUpdatedFeederCount, countFeeder));
            logger.WriteInformation(string.Format(Resources.XmlImportUpdatedContactsCount, countContracUpdate));
            logger.WriteInformation(string.Format(Resources.XmlImportNewContactsCount, countContactNew));
        }

        /// <summary>
        /// Inserts the new contacts first, then updates the existing contacts, then updates the
        /// feeders. The progress bar is sized at three steps but is stepped twice and then set
        /// straight to its maximum. Nothing here clears the lists.
        /// </summary>
        internal void SaveFeatures(ILogger logger)
        {
            this.progressbar.TaskStepName = Resources.XmlImportSaveData;

            var contactFeatureClass = this.connection.FeatureClasses["DH_CONTACT"];
            var feederFeatureClass = this.connection.FeatureClasses["DH_FEEDER"];
            
            this.progressbar.ResetCounters();
            this.progressbar.MaxFeatureCounter = 3;

            contactFeatureClass.InsertFeatures(this.contactNewFeatures);
            this.progressbar.FeatureCounterSetStep();

            contactFeatureClass.UpdateFeatures(this.contactUpdateFeatures, false);
            this.progressbar.FeatureCounterSetStep();

            feederFeatureClass.UpdateFeatures(this.feederUpdateFeatures, false);

            this.progressbar.CurrentFeatureCounter = this.progressbar.MaxFeatureCounter;
            this.progressbar.WriteStatus();
        }

        /// <summary>
        /// Writes the value without any check. The typed setters below call it only after their
        /// HasValue test passes and the string has been converted.
        /// </summary>
        private void SetAttribute(object value, string attribute, Feature feature)
        {
            feature.Attributes[attribute].Value = value;
        }

        private void SetStringAttribute(string value, string attribute, Feature feature)
        {
            if (value.HasValue())
            {
                this.SetAttribute(value, attribute, feature);
            }
        }

        private void SetIntAttribute(string value, string attribute, Feature feature)
        {
            if (value.NumberHasValue())
            {
                this.SetAttribute(value.GetIntValue(), attribute, feature);
            }
        }

        private void SetDoubleAttribute(string value, string attribute, Feature feature)
        {
            if (value.NumberHasValue())
            {
                this.SetAttribute(value.GetDoubleValue(), attribute, feature);
            }
        }

        private void SetDateTimeAttribute(string value, string attribute, Feature feature)
        {
            if (value.DateTimeHasValue())
            {
                this.SetAttribute(value.GetDateTimeValue(), attribute, feature);
            }
        }

        /// <summary>
        /// Compares the OBJECT_ID attribute, as a string, with the key. A null attribute never
        /// matches, and if several features share an id the first one found is returned.
        /// </summary>
        private Feature GetFeatureByObjectId(string objectId, FeatureList featureList)
        {
            return
                featureList.Where(
                    feature => feature.Attributes["OBJECT_ID"].Value?.ToString() == objectId)
                    .FirstOrDefault();
        }
    }
}
