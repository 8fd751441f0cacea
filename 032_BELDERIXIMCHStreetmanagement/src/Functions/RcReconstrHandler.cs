/*
 * Loads, for one reconstruction record given by its FID, the linked detail rows, street link rows
 * and section link rows from three feature classes of a TBConnection, and keeps them as lists
 * until LoadFeatures runs again. The cost methods sum COST_DETAIL over the held details. The
 * dictionary builders turn the held rows into display labels, and GetDetailsDictionary reloads
 * first. The add and remove methods for streets and sections scan the whole link feature class,
 * match on the stored reconstrFID, and insert or delete link rows without calling LoadFeatures
 * themselves. Duplicate links and doubled entries are reported to the user with message boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    /// <summary>
    /// Serves one reconstruction record at a time; LoadFeatures must have run, as the constructor
    /// ensures, before any other member is used, since each one reads connection or the held lists.
    /// </summary>
    class RcReconstrHandler
    {
        private ILog logger;
        /// <summary>
        /// Detail rows of the current reconstruction, filtered on FID_RECONSTR; used by the cost
        /// sum and the detail labels.
        /// </summary>
        private FeatureList allDetails;
        /// <summary>
        /// Street link rows (SM_RC_STREET_RECONSTR) of the current reconstruction, not the street
        /// features themselves.
        /// </summary>
        private FeatureList allStreets;
        /// <summary>
        /// Section link rows (SM_RC_CONDITION_RECONSTR) of the current reconstruction.
        /// </summary>
        private FeatureList allSections;
        /// <summary>
        /// Reset at the start of each GetCost call, so it holds the null-cost details of the last
        /// sum; GetCostString only tests it for being above zero.
        /// </summary>
        private int countDetailsWithoutCost = 0;
        /// <summary>
        /// FID of the loaded reconstruction, set only in LoadFeatures; every add and remove filters
        /// link rows by it.
        /// </summary>
        private long reconstrFID;
        /// <summary>
        /// Set in LoadFeatures and read by every feature class and domain lookup, so it must be
        /// assigned before the FC helper methods run.
        /// </summary>
        private TBConnection connection;

        internal FeatureList GetDetailFeatureList()
        {
            return this.allDetails;
        }

        internal FeatureList GetStreetFeatureList()
        {
            return this.allStreets;
        }

        internal FeatureList GetSectionList()
        {
            return this.allSections;
        }

        /// <summary>
        /// Loads all three lists at once, so a new instance already has its rows and reconstrFID in
        /// place.
        /// </summary>
        internal RcReconstrHandler(ref TBConnection connection, Feature reconstr, ILog logInstance)
        {
            this.logger = logInstance;
            LoadFeatures(connection, reconstr.FID);
        }

        /// <summary>
        /// Stores the connection first because the FC helpers below read this.connection. Meta
        /// tables are loaded before the feature classes are looked up. Filters are built by joining
        /// strings, e.g. FID 42 gives "FID_RECONSTRUCTION = 42". The detail table uses the column
        /// FID_RECONSTR, while both link tables use FID_RECONSTRUCTION.
        /// </summary>
        internal void LoadFeatures(TBConnection connection, long reconstrFID)
        {
            this.connection = connection;
            connection.LoadMetaTables();
            allDetails = GetReconstrDetailFC().GetFeatures("FID_RECONSTR = " + reconstrFID);
            allStreets = GetStreetReconstFC().GetFeatures("FID_RECONSTRUCTION = " + reconstrFID);
            allSections = GetConditionReconstrFC().GetFeatures("FID_RECONSTRUCTION = " + reconstrFID);
            this.reconstrFID = reconstrFID;
        }

        private FeatureClass GetConditionReconstrFC()
        {
            return connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"];
        }

        private FeatureClass GetStreetReconstFC()
        {
            return connection.FeatureClasses["SM_RC_STREET_RECONSTR"];
        }

        public FeatureClass GetReconstrDetailFC()
        {
            return connection.FeatureClasses["SM_RC_RECONSTR_DETAIL"];
        }

        /// <summary>
        /// True when at least one detail row was loaded; GetCostString uses this to choose between
        /// a number and the no-cost text.
        /// </summary>
        internal bool CheckDetails()
        {
            return this.allDetails.Any();
        }

        internal bool CheckStreets()
        {
            return this.allStreets.Any();
        }

        internal bool CheckSections()
        {
            return this.allSections.Any();
        }

        /// <summary>
        /// With no details the resource text is returned. Otherwise the sum is formatted with
        /// "#.00", e.g. 1234.5 becomes "1234.50".
        /// </summary>
        internal string GetCostString()
        {
            string costString = Resources.RcReconstrHandlerNoCost;
            if (CheckDetails())
            {
                costString = this.GetCost().ToString("#.00");
                // Only valid after GetCost on the line above, which resets and refills the
                // counter.
                if (countDetailsWithoutCost > 0)
                {
                    costString += Resources.RcReconstrHandlerDetailsWithoutValue;
                }
            }
            return costString;
        }

        /// <summary>
        /// Null COST_DETAIL values are counted but not added; e.g. details of 100, null and 50.25
        /// give 150.25 with countDetailsWithoutCost = 1.
        /// </summary>
        internal double GetCost()
        {
            double sum = 0.0;
            countDetailsWithoutCost = 0;
            foreach (Feature detail in this.allDetails)
            {
                if (detail.Attributes["COST_DETAIL"].IsDBNull)
                {
                    countDetailsWithoutCost++;
                }
                else
                {
                    sum += detail.Attributes["COST_DETAIL"].ValueDouble;
                }
            }
            return sum;
        }

        internal Dictionary<Feature, string> GetDetailsDictionary()
        {
            //to refresh
            this.LoadFeatures(connection, reconstrFID);
            // Keys are the detail features and values are labels like "R - " followed by the
            // domain text; a null ID shows "n.a" on that side.
            Dictionary<Feature, string> features = new Dictionary<Feature, string>();
            foreach (Feature detail in this.allDetails)
            {
                string rcType = "n.a";
                if (!detail.Attributes["ID_RC_TYPE"].IsDBNull)
                {
                    rcType = this.GetReconstrType(detail.Attributes["ID_RC_TYPE"].ValueInt);
                }
                string detailType = "n.a";
                if (!detail.Attributes["ID_RC_RECONST_TYPE"].IsDBNull)
                {
                    detailType = this.GetDetailType(detail.Attributes["ID_RC_RECONST_TYPE"].ValueLong);
                }
                features.Add(detail, $"{rcType} - {detailType}");
            }

            return features;
        }

        /// <summary>
        /// Liefert die Bezeichnung des Reconstr-Typen zur ID
        /// </summary>
        /// <param name="idType">id vom Typ</param>
        /// <returns></returns>
        internal string GetReconstrType(int idType)
        {
            // Fixed mapping: 1 gives "S", 2 gives "R", 3 gives "U", and any other ID gives "x".
            switch (idType)
            {
                case 1: return "S";
                case 2: return "R";
                case 3: return "U";
                default: return "x";
            }
        }

        /// <summary>
        /// Try to get the right description for the type with id = id
        /// </summary>
        /// <param name="id">type id</param>
        /// <returns>if found, proper name else format string with id</returns>
        internal string GetDetailType(long id)
        {
            string result = Resources.RcReconstrHandler_GetDetailType_NotFound;
            // Looks up the ID in the SM_RC_RECONST_TYPE_TBD domain; when no entry is found, the
            // not-found resource text stays.
            DomainEntry entry = connection.Domains["SM_RC_RECONST_TYPE_TBD"].Entries[id];

            if (entry != null)
            {
                result = entry.Value;
            }

            // Cuts either result to 20 characters, e.g. a 25-character name keeps its first 20.
            if (result.Length > 20)
            {
                result = result.Substring(0, 20);
            }
            return result;
        }

        internal void RemoveReconstrDetail(long fidDetail)
        {
            FeatureClass fc = connection.FeatureClasses["SM_RC_RECONSTR_DETAIL"];

            // Deletes by FID and then calls Update on the class; allDetails is left as it was
            // until the next LoadFeatures.
            fc.DeleteFeature(fidDetail);
            fc.Update();
        }

        internal Dictionary<Feature, string> GetStreetsDictionary()
        {
            Dictionary<Feature, string> features = new Dictionary<Feature, string>();
            // Iterates link rows and resolves each FID_STREET to its SM_ST_STREET feature for the
            // label "name( number )". Rows with a null FID_STREET are skipped.
            foreach (Feature street in this.allStreets)
            {
                try
                {
                    string streetName = "n.a";
                    if (!street.Attributes["FID_STREET"].IsDBNull)
                    {
                        long fidStreet = street.Attributes["FID_STREET"].ValueLong;
                        Feature streetFeature = this.GetStreetFC().GetFeature(fidStreet);
                        if (streetFeature != null)
                        {
                            streetName = streetFeature.Attributes["STREET_NAME"].ValueString;
                            streetName += "( " + streetFeature.Attributes["STREET_NUMBER"].ValueString + " )";
                        }
                        features.Add(streetFeature, streetName);
                    }
                }
                catch (ArgumentException)
                {
                    // Dictionary.Add raises ArgumentException for a key already present; that row
                    // is then dropped after the message, and the loop goes on.
                    System.Windows.Forms.MessageBox.Show(Resources.MsgRemoveDoubledStreets);
                }
            }

            return features;
        }

        public FeatureClass GetStreetFC()
        {
            return connection.FeatureClasses["SM_ST_STREET"];
        }

        internal FeatureList GetAllStreets()
        {
            // Unfiltered: returns every street in SM_ST_STREET, not only the linked ones.
            return connection.FeatureClasses["SM_ST_STREET"].GetFeatures();
        }

        internal void AddReconstrStreet(long fidStreet)
        {
            // The whole link class is loaded and then filtered in memory by project and street.
            IEnumerable<Feature> features = this.connection.FeatureClasses["SM_RC_STREET_RECONSTR"].GetFeatures();
            // Duplicates are checked among the current project's link rows only. A null FID_STREET
            // is read as a value here.
            if (!features.Any(featureItem => featureItem.Attributes["FID_RECONSTRUCTION"].ValueLong == this.reconstrFID && featureItem.Attributes["FID_STREET"].ValueLong == fidStreet))
            {
                // The new link row carries only the two keys; InsertFeature writes it straight to
                // the class.
                Feature feature = this.connection.FeatureClasses["SM_RC_STREET_RECONSTR"].CreateFeature();
                feature.Attributes["FID_RECONSTRUCTION"].Value = this.reconstrFID;
                feature.Attributes["FID_STREET"].Value = fidStreet;
                this.connection.FeatureClasses["SM_RC_STREET_RECONSTR"].InsertFeature(ref feature);
            }
            else
            {
                // Shown when this project already links the street; nothing is inserted.
                System.Windows.Forms.MessageBox.Show(Resources.DlgCoReconstrTreeviewItemAlreadyExists);
            }
        }

        internal IEnumerable<Feature> GetAddedReconstrStreets(long fidReconstr)
        {
            IEnumerable<Feature> features = this.connection.FeatureClasses["SM_RC_STREET_RECONSTR"].GetFeatures();
            // Filters by the given FID instead of the stored reconstrFID, so it can list links of
            // any reconstruction.
            return features.Where(feature => feature.Attributes["FID_RECONSTRUCTION"].ValueLong == fidReconstr);
        }

        /// <summary>
        /// Deletes the current project's link rows for this street.
        /// </summary>
        internal void RemoveReconstrStreet(long fidStreet)
        {
            // Every matching row is deleted, so a street linked more than once loses all its links
            // to this project.
            IEnumerable<Feature> features = this.connection.FeatureClasses["SM_RC_STREET_RECONSTR"].GetFeatures();
            foreach (Feature feature in features)
            {
                if (feature.Attributes["FID_RECONSTRUCTION"].ValueLong == this.reconstrFID && feature.Attributes["FID_STREET"].ValueLong == fidStreet)
                {
                    long fidFeature = feature.Attributes["FID"].ValueLong;
                    this.connection.FeatureClasses["SM_RC_STREET_RECONSTR"].DeleteFeature(fidFeature);
                }
            }
        }

        internal Dictionary<Feature, string> GetSectionsDictionary()
        {
            Dictionary<Feature, string> features = new Dictionary<Feature, string>();
            // Works like GetStreetsDictionary but resolves FID_SECTION against SM_CO_SECTION, with
            // the label "name (number)".
            foreach (Feature section in this.allSections)
            {
                try
                {
                    string sectionName = "n.a";
                    if (!section.Attributes["FID_SECTION"].IsDBNull)
                    {
                        long fidSection = section.Attributes["FID_SECTION"].ValueLong;
                        Feature sectionFeature = this.GetSectionFC().GetFeature(fidSection);
                        if (sectionFeature != null)
                        {
                            sectionName = sectionFeature.Attributes["SECTION_NAME"].ValueString;
                            sectionName += " (" + sectionFeature.Attributes["SECTION_NUMBER"].ValueString + ")";
                        }
                        features.Add(sectionFeature, sectionName);
                    }
                }
                catch (ArgumentException)
                {
                    // Shown when Dictionary.Add meets a key already present; that section is left
                    // out of the result.
                    System.Windows.Forms.MessageBox.Show(Resources.MsgRemoveDoubledSections);
                }
            }

            return features;
        }

        public FeatureClass GetSectionFC()
        {
            return connection.FeatureClasses["SM_CO_SECTION"];
        }

        internal FeatureList GetAllSections()
        {
            // Unfiltered: returns every section in SM_CO_SECTION.
            return connection.FeatureClasses["SM_CO_SECTION"].GetFeatures();
        }

        internal IEnumerable<Feature> GetAllSectionsFromStreet(long fidStreet)
        {
            IEnumerable<Feature> features = this.connection.FeatureClasses["SM_CO_SECTION"].GetFeatures();
            // Loads all sections and keeps those whose FID_STREET equals the given street FID.
            return features.Where(feature => feature.Attributes["FID_STREET"].ValueLong == fidStreet);
        }

        internal void AddReconstrSection(long fidSection)
        {
            IEnumerable<Feature> features = this.connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"].GetFeatures();
            // As with streets, the check spans only the current project's link rows.
            if (!features.Any(featureItem => featureItem.Attributes["FID_RECONSTRUCTION"].ValueLong == this.reconstrFID && featureItem.Attributes["FID_SECTION"].ValueLong == fidSection))
            {
                // Inserted only when the check above finds no link to the same section for this
                // reconstruction.
                Feature feature = this.connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"].CreateFeature();
                feature.Attributes["FID_RECONSTRUCTION"].Value = this.reconstrFID;
                feature.Attributes["FID_SECTION"].Value = fidSection;
                this.connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"].InsertFeature(ref feature);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Resources.DlgCoReconstrTreeviewItemAlreadyExists);
            }
        }

        /// <summary>
        /// Removes the current project's link rows for this section.
        /// </summary>
        internal void RemoveReconstrSection(long fidSection)
        {
            // Scans the whole link class and deletes each row matching both the project and the
            // section FID.
            IEnumerable<Feature> features = this.connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"].GetFeatures();
            foreach (Feature feature in features)
            {
                if (feature.Attributes["FID_RECONSTRUCTION"].ValueLong == this.reconstrFID && feature.Attributes["FID_SECTION"].ValueLong == fidSection)
                {
                    long fidFeature = feature.Attributes["FID"].ValueLong;
                    this.connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"].DeleteFeature(fidFeature);
                }
            }
        }
    }
}
