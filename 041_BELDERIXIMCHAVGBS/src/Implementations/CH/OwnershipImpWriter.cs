/*
 * Loads a list of deserialized ownership records into five database feature classes, replacing
 * whatever those tables held before. ImportOwnershipData hands the list to FullImport. FullImport
 * clears the id mapping, sorts the objects by exact runtime type into five lists, and empties the
 * tables. It then reserves one FID per record and inserts people, community partners, properties,
 * person ownerships and property ownerships in that order, flushing each class through the bulk
 * inserter. Each insert records its TID→FID pair in id2FidMapping so that later records can turn
 * their REF links into FIDs, and a link that cannot be resolved is left unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.AVGBS.Serialization;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.DAL;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
    /// <summary>
    /// The lists and id2FidMapping are instance state reused across imports and cleared at the
    /// start of each FullImport, so they only hold data from the most recent import.
    /// </summary>
    [Implementation("CH")]
    public class OwnershipImpWriter
    {
        // Attributes
        protected Dictionary<string, long> id2FidMapping = new Dictionary<string, long>();

        // Lists of ownership data
        protected List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson> people = new List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson>();
        protected List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber> partners = new List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber>();
        /// <summary>
        /// Properties are inserted after people and partners but before both ownership lists,
        /// because ownership records look up their betroffenesGrundstueck REF among already
        /// inserted property TIDs.
        /// </summary>
        protected List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck> properties = new List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck>();
        protected List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson> personownerships = new List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson>();
        protected List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck> propertyownerships = new List<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck>();

        // Database stuff
        protected TBConnection connection;
        /// <summary>
        /// Every feature passed to HandleFeature goes through this one inserter. FullImport calls
        /// FeatureClassFinished after each class's loop and WaitForCompletion once at the end, so
        /// rows are only certain to be written after FullImport returns.
        /// </summary>
        protected BulkInserter bulkInserter;
        /// <summary>
        /// FullImport reserves the total record count up front, and every insert routine takes
        /// exactly one FID from NextFid.
        /// </summary>
        protected FidGetter fidGetter;
        protected FeatureClass personFc;
        protected FeatureClass partnerFc;
        protected FeatureClass propertyFc;
        protected FeatureClass personOwnershipFc;
        protected FeatureClass propertyOwnershipFc;

        // Events
        public delegate void FeatureImportedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised once per inserted record from OnFeatureImported, after the feature is handed to
        /// the bulk inserter and its TID is mapped. That makes it usable as a progress counter over
        /// the total of all five lists.
        /// </summary>
        public event FeatureImportedEventHandler FeatureImported;


        // Constructor(s)
        public OwnershipImpWriter(TBConnection connection)
        {
            // The connection is used both by the bulk inserter and FID getter and directly by the
            // LM_OW_PROPERTY lookup queries in TryGetLmPropertyForProperty.
            this.connection = connection;

            // The inserter is created with the Copy insert method. Feature objects created from
            // the feature classes below are passed to it rather than saved one by one.
            this.bulkInserter = BulkInserter.Create(this.connection, BulkInserter.InsertMethod.Copy);
            this.fidGetter = FidGetter.Create(this.connection);

            // The five feature classes are looked up by name once here. The same objects are used
            // for CreateFeature, Empty and FeatureClassFinished throughout the import.
            this.personFc = connection.FeatureClasses["AVGBS_PERSON"];
            this.partnerFc = connection.FeatureClasses["AVGBS_COMMUNITY_PARTNER"];
            this.propertyFc = connection.FeatureClasses["AVGBS_PROPERTY"];
            this.personOwnershipFc = connection.FeatureClasses["AVGBS_PERSON_OWNERSHIP"];
            this.propertyOwnershipFc = connection.FeatureClasses["AVGBS_PROPERTY_OWNERSHIP"];
        }


        // Public interface
        public virtual void ImportOwnershipData(string filename, List<object> ownershipdata)
        {
            // The filename is not used here. Every call does a full replacement of the five tables
            // with the given records.
            FullImport(ownershipdata);
        }

        /// <summary>
        /// Returns true without touching the database; existing rows are instead removed by
        /// EmptyFeatureClasses inside FullImport.
        /// </summary>
        public virtual bool RemoveExistingData(string filename)
        {
            return true;
        }

        // Full iport routine
        protected void FullImport(List<object> ownershipdata)
        {
            // Clear id mapping
            this.id2FidMapping.Clear();

            // Sort ownership data
            SortOwnershipData(ownershipdata);

            // Truncate all tables
            EmptyFeatureClasses();

            // Import in order
            this.fidGetter.ReserveFids(this.people.Count + this.partners.Count + this.properties.Count + this.personownerships.Count + this.propertyownerships.Count);

            // The insert order matters because each REF lookup only finds TIDs inserted earlier.
            // For example, a person ownership whose Berechtigter refers to a property-ownership
            // TID would find nothing and leave FID_OWNING_PERSON unset. The reserved count covers
            // all lists: with 3 people, 1 partner, 2 properties, 4 person ownerships and 0
            // property ownerships, 10 FIDs are reserved and each insert below consumes one.
            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson p in this.people)
            {
                InsertPerson(p);
            }
            // Each class is marked finished right after its own loop, before the next class
            // starts.
            this.bulkInserter.FeatureClassFinished(this.personFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber p in this.partners)
            {
                InsertCommunityPartner(p);
            }
            this.bulkInserter.FeatureClassFinished(this.partnerFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck p in this.properties)
            {
                InsertProperty(p);
            }
            this.bulkInserter.FeatureClassFinished(this.propertyFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson p in this.personownerships)
            {
                InsertPersonOwnership(p);
            }
            this.bulkInserter.FeatureClassFinished(this.personOwnershipFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck p in this.propertyownerships)
            {
                InsertPropertyOwnership(p);
            }
            // After the last class is marked finished, WaitForCompletion blocks until the bulk
            // inserter is done with all queued features.
            this.bulkInserter.FeatureClassFinished(this.propertyOwnershipFc);

            // Finish
            this.bulkInserter.WaitForCompletion();
        }


        // Additional stuff
        protected void SortOwnershipData(List<object> ownershipdata)
        {
            // Clearing first keeps records from a previous import out of this one.
            this.people.Clear();
            this.partners.Clear();
            this.properties.Clear();
            this.personownerships.Clear();
            this.propertyownerships.Clear();

            foreach (object e in ownershipdata)
            {
                // The comparison is on the exact runtime type, so subclasses and any other object
                // types are dropped silently. A null element would throw a NullReferenceException
                // at GetType.
                Type t = e.GetType();
                if (t == typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson))
                {
                    this.people.Add(e as GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson);
                }
                else if (t == typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber))
                {
                    this.partners.Add(e as GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber);
                }
                else if (t == typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck))
                {
                    this.properties.Add(e as GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck);
                }
                else if (t == typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson))
                {
                    this.personownerships.Add(e as GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson);
                }
                else if (t == typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck))
                {
                    this.propertyownerships.Add(e as GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck);
                }
            }
        }

        /// <summary>
        /// Runs after sorting, so an exception while sorting leaves the tables untouched. Once this
        /// runs, the old rows are gone even if a later insert fails.
        /// </summary>
        protected void EmptyFeatureClasses()
        {
            this.personFc.Empty();
            this.partnerFc.Empty();
            this.propertyFc.Empty();
            this.personOwnershipFc.Empty();
            this.propertyOwnershipFc.Empty();
        }

        // Insert routines
        protected virtual void InsertPerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson person)
        {
            // Create person
            Feature personFeature = this.personFc.CreateFeature(this.fidGetter.NextFid);

            // Attributes
            personFeature.Attributes["ADD_RECEIVER_INFO"].Value = person.ZusatzinformationEmpfaenger;
            // The initial value of date does not matter. BIRTH_DATE is only written when all three
            // parts parse and form a valid date, and otherwise it is left unset.
            DateTime date = DateTime.Now;
            if (this.TryCreateDate(person.Geburtsjahr, person.Geburtsmonat, person.Geburtstag, ref date))
            {
                personFeature.Attributes["BIRTH_DATE"].Value = date;
            }
            personFeature.Attributes["BUILDING_DESCRIPTION"].Value = person.GebaeudeBezeichnung;
            personFeature.Attributes["CITY"].Value = person.Ortschaft;
            personFeature.Attributes["COUNTRY"].Value = person.Land;
            personFeature.Attributes["DOMICILE"].Value = person.Sitz;
            personFeature.Attributes["CH_EPID"].Value = person.EPID;
            personFeature.Attributes["FIRST_NAME"].Value = person.Vorname;
            personFeature.Attributes["HOUSE"].Value = person.Hausnummer;
            // The Specified flags gate the enum fields, so an absent gender or type leaves the
            // attribute unset rather than converting the enum's default value.
            if (person.GeschlechtSpecified)
            {
                personFeature.Attributes["ID_GENDER"].Value = GetGenderId(person.Geschlecht);
            }
            if (person.ArtSpecified)
            {
                personFeature.Attributes["ID_PERSON_TYPE"].Value = GetPersonTypeId(person.Art);
            }
            personFeature.Attributes["MAIL_SERVICE"].Value = person.PostDienstleistung;
            personFeature.Attributes["NAME"].Value = person.Name;
            personFeature.Attributes["POSTAL_CODE"].Value = person.PLZ;
            personFeature.Attributes["STREET"].Value = person.Strasse;
            personFeature.Attributes["CH_UID"].Value = person.UID;
            personFeature.Attributes["URBAN_DISTRICT"].Value = person.Ortsteil;

            // Insert and save fid in mapping
            this.bulkInserter.HandleFeature(personFeature);
            // The mapping is shared by all five record types, so a TID that repeats anywhere in
            // the import makes Dictionary.Add throw an ArgumentException. By then the feature has
            // already been handed to the bulk inserter.
            this.id2FidMapping.Add(person.TID, personFeature.FID);

            // OnFeatureImported
            OnFeatureImported();
        }

        protected virtual void InsertCommunityPartner(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber partner)
        {
            // Create partner
            Feature partnerFeature = this.partnerFc.CreateFeature(this.fidGetter.NextFid);

            // Attributes
            long fidcommunity;
            // Gemeinschaft and Teilhaber are dereferenced without a null check. A REF not found
            // among the already inserted TIDs leaves FID_COMMUNITY or FID_PARTNER unset instead of
            // failing.
            if (this.id2FidMapping.TryGetValue(partner.Gemeinschaft.REF, out fidcommunity))
            {
                partnerFeature.Attributes["FID_COMMUNITY"].Value = fidcommunity;
            }
            long fidpartner;
            if (this.id2FidMapping.TryGetValue(partner.Teilhaber.REF, out fidpartner))
            {
                partnerFeature.Attributes["FID_PARTNER"].Value = fidpartner;
            }

            // Insert and save fid in mapping
            this.bulkInserter.HandleFeature(partnerFeature);
            this.id2FidMapping.Add(partner.TID, partnerFeature.FID);

            // OnFeatureImported
            OnFeatureImported();
        }

        protected virtual void InsertProperty(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck property)
        {
            // Create property
            Feature propertyFeature = this.propertyFc.CreateFeature(this.fidGetter.NextFid);

            // Attributes
            propertyFeature.Attributes["DISTRICT"].Value = property.Nummer.GB2AVGrundstueckNummer.SubKreis;
            propertyFeature.Attributes["EGRID"].Value = property.Nummer.GB2AVGrundstueckNummer.EGRID;
            // FID_OW_PROPERTY is written only when the lookup finds exactly one matching
            // LM_OW_PROPERTY row, and otherwise it stays unset.
            long fidlmproperty = 0;
            if (this.TryGetLmPropertyForProperty(property, ref fidlmproperty))
            {
                propertyFeature.Attributes["FID_OW_PROPERTY"].Value = fidlmproperty;
            }
            // When Art is not specified, ID_PROPERTY_TYPE is not written.
            // TryGetLmPropertyForProperty still checks property.Art against Liegenschaft and
            // selbstdauerndesRecht.
            if (property.ArtSpecified)
            {
                propertyFeature.Attributes["ID_PROPERTY_TYPE"].Value = GetPropertyTypeId(property.Art);
            }
            propertyFeature.Attributes["LAND_REGISTRY_NUMBER"].Value = property.Nummer.GB2AVGrundstueckNummer.Amt;
            propertyFeature.Attributes["LOT"].Value = property.Nummer.GB2AVGrundstueckNummer.Los;
            propertyFeature.Attributes["NUMBER_ADDITION"].Value = property.Nummer.GB2AVGrundstueckNummer.NummerZusatz;
            propertyFeature.Attributes["PROPERTY_NUMBER"].Value = property.Nummer.GB2AVGrundstueckNummer.Nummer;
            // Insert and save fid in mapping
            this.bulkInserter.HandleFeature(propertyFeature);
            this.id2FidMapping.Add(property.TID, propertyFeature.FID);

            // OnFeatureImported
            OnFeatureImported();
        }

        protected virtual void InsertPersonOwnership(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson ownership)
        {
            // Create ownership
            Feature ownershipFeature = this.personOwnershipFc.CreateFeature(this.fidGetter.NextFid);

            // Attributes
            long fidownedproperty;
            // betroffenesGrundstueck is dereferenced directly, while Berechtigter below is
            // null-checked first. A REF that is not mapped leaves FID_OWNED_PROPERTY unset.
            if (this.id2FidMapping.TryGetValue(ownership.betroffenesGrundstueck.REF, out fidownedproperty))
            {
                ownershipFeature.Attributes["FID_OWNED_PROPERTY"].Value = fidownedproperty;
            }
            long fidowningperson;
            // A missing Berechtigter and an unmapped REF have the same result: FID_OWNING_PERSON
            // stays unset.
            if (ownership.Berechtigter != null && this.id2FidMapping.TryGetValue(ownership.Berechtigter.REF, out fidowningperson))
            {
                ownershipFeature.Attributes["FID_OWNING_PERSON"].Value = fidowningperson;
            }
            if (ownership.ArtSpecified)
            {
                ownershipFeature.Attributes["ID_OWNERSHIP_TYPE"].Value = GetOwnershipTypeId(ownership.Art);
            }
            ownershipFeature.Attributes["NARRATIVE"].Value = ownership.Bemerkungen;
            // The share parts are copied as given, with no reduction or check. A half share
            // arrives as numerator 1 and denominator 2.
            ownershipFeature.Attributes["SHARE_DENOMINATOR"].Value = ownership.AnteilNenner;
            ownershipFeature.Attributes["SHARE_NUMERATOR"].Value = ownership.AnteilZaehler;

            // Insert and save fid in mapping
            this.bulkInserter.HandleFeature(ownershipFeature);
            this.id2FidMapping.Add(ownership.TID, ownershipFeature.FID);

            // OnFeatureImported
            OnFeatureImported();
        }

        protected virtual void InsertPropertyOwnership(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck ownership)
        {
            // Create ownership
            Feature ownershipFeature = this.propertyOwnershipFc.CreateFeature(this.fidGetter.NextFid);

            // Attributes
            long fidownedproperty;
            // Both property REFs are resolved against the shared mapping. The owning property is
            // therefore only found if its TID was inserted earlier as a property or as any other
            // earlier record.
            if (this.id2FidMapping.TryGetValue(ownership.betroffenesGrundstueck.REF, out fidownedproperty))
            {
                ownershipFeature.Attributes["FID_OWNED_PROPERTY"].Value = fidownedproperty;
            }
            long fidowningproperty;
            if (this.id2FidMapping.TryGetValue(ownership.berechtigtesGrundstueck.REF, out fidowningproperty))
            {
                ownershipFeature.Attributes["FID_OWNING_PROPERTY"].Value = fidowningproperty;
            }
            ownershipFeature.Attributes["NARRATIVE"].Value = ownership.Bemerkungen;
            ownershipFeature.Attributes["RIGHT_IN_REM"].Value = ownership.SubjektivDinglich;
            ownershipFeature.Attributes["SHARE_DENOMINATOR"].Value = ownership.AnteilNenner;
            ownershipFeature.Attributes["SHARE_NUMERATOR"].Value = ownership.AnteilZaehler;
            this.bulkInserter.HandleFeature(ownershipFeature);
            this.id2FidMapping.Add(ownership.TID, ownershipFeature.FID);

            // OnFeatureImported
            OnFeatureImported();
        }


        // Additional stuff
        protected virtual bool TryGetLmPropertyForProperty(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck property, ref long fidlmproperty)
        {
            // Only properties whose type is Liegenschaft or selbstdauerndesRecht are
            // matched to an existing LM_OW_PROPERTY row. Every other type returns false without
            // querying, so FID_OW_PROPERTY stays unset for them.
            if (property.Art != GB2AVGrundstuecksArtGB.Liegenschaft && property.Art != GB2AVGrundstuecksArtGB.selbstdauerndesRecht)
            {
                return false;
            }

            // Find matching LM_OW_PROPERTY
            using (Command cmd = new Command("", this.connection))
            {
                // The query prefers an EGRID match. Only when the EGRID is null or empty does it
                // fall back to matching PROPERTY_NUMBER against the Nummer value.
                if (!String.IsNullOrEmpty(property.Nummer.GB2AVGrundstueckNummer.EGRID))
                {
                    cmd.CommandText = "select p.FID from LM_OW_PROPERTY p where p.EGRIS_EGRID = :egrid";
                    cmd.Parameters.Add(new DataParameter("egrid", DbDataType.Varchar, property.Nummer.GB2AVGrundstueckNummer.EGRID, System.Data.ParameterDirection.Input));
                }
                else
                {
                    cmd.CommandText = "select p.FID from LM_OW_PROPERTY p where p.PROPERTY_NUMBER = :propertynumber";
                    cmd.Parameters.Add(new DataParameter("propertynumber", DbDataType.Varchar, property.Nummer.GB2AVGrundstueckNummer.Nummer, System.Data.ParameterDirection.Input));
                }

                // The result is taken from at most two reads. Zero rows ends at the final return
                // false, one row sets fidlmproperty and returns true, and two or more rows return
                // false with fidlmproperty unchanged.
                using (DataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // The FID is read as a 64-bit integer from the first column before the
                        // second Read is attempted.
                        long fid = r.GetInt64(0);
                        if (r.Read())
                        {
                            // Multiple hits - can be nothing else than a duplicate!
                            return false;
                        }
                        fidlmproperty = fid;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// value is only assigned on success, so the caller's value is untouched on failure. Null
        /// or non-numeric parts fail int.TryParse. Parts that parse but form no real date throw in
        /// the DateTime constructor and are caught: year "1970", month "2" and day "30" returns
        /// false.
        /// </summary>
        protected bool TryCreateDate(string year, string month, string day, ref DateTime value)
        {
            int iyear, imonth, iday;
            if (!int.TryParse(year, out iyear) || !int.TryParse(month, out imonth) || !int.TryParse(day, out iday))
            {
                return false;
            }
            try
            {
                value = new DateTime(iyear, imonth, iday);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The null check means no event is raised, and no error occurs, when nothing has
        /// subscribed.
        /// </summary>
        protected void OnFeatureImported()
        {
            if (this.FeatureImported != null)
            {
                this.FeatureImported.Invoke(this, new EventArgs());
            }
        }


        // Conversions
        public static int GetGenderId(BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonGeschlecht gender)
        {
            // maennlich maps to 4 and weiblich to 5. Any other value, including enum values not
            // listed here, maps to 1.
            switch (gender)
            {
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonGeschlecht.maennlich:
                    {
                        return 4;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonGeschlecht.weiblich:
                    {
                        return 5;
                    }
                default:
                    {
                        return 1;
                    }
            }
        }

        /// <summary>
        /// The listed community and person types map to 4 through 17 in case order, from
        /// GemeinschaftEinfacheGesellschaft as 4 to juristischePersonweitere as 17. Any other value
        /// maps to 1.
        /// </summary>
        public static int GetPersonTypeId(BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt persontype)
        {
            switch (persontype)
            {
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.GemeinschaftEinfacheGesellschaft:
                    {
                        return 4;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.GemeinschaftKollektiveGesellschaft:
                    {
                        return 5;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.GemeinschaftKommanditgesellschaft:
                    {
                        return 6;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.GemeinschaftGuetergemeinschaft:
                    {
                        return 7;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.GemeinschaftErbengemeinschaft:
                    {
                        return 8;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.Gemeinschaftweitere:
                    {
                        return 9;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.natuerlichePerson:
                    {
                        return 10;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonAktiengesellschaft:
                    {
                        return 11;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonKommanditaktiengesellschaft:
                    {
                        return 12;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonGmbH:
                    {
                        return 13;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonGenossenschaft:
                    {
                        return 14;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonVerein:
                    {
                        return 15;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonStiftung:
                    {
                        return 16;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisPersonArt.juristischePersonweitere:
                    {
                        return 17;
                    }
                default:
                    {
                        return 1;
                    }
            }
        }

        /// <summary>
        /// Liegenschaft maps to 4 and KantonaleArt to 9, with the cases between taking 5 to 8 in
        /// order. Any other value maps to 1.
        /// </summary>
        public static int GetPropertyTypeId(BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB propertytype)
        {
            switch (propertytype)
            {
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB.Liegenschaft:
                    {
                        return 4;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB.Konzession:
                    {
                        return 5;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB.selbstdauerndesRecht:
                    {
                        return 6;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB.MitEigAnteilStockwerk:
                    {
                        return 7;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB.MitEigAnteilweitere:
                    {
                        return 8;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVGrundstuecksArtGB.KantonaleArt:
                    {
                        return 9;
                    }
                default:
                    {
                        return 1;
                    }
            }
        }

        /// <summary>
        /// AlleinEigentum, MitEigentum, GesamtEigentum and Herrenlos map to 4, 5, 6 and 7. Any
        /// other value maps to 1.
        /// </summary>
        public static int GetOwnershipTypeId(BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisRechtPersonArt ownershiptype)
        {
            switch (ownershiptype)
            {
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisRechtPersonArt.AlleinEigentum:
                    {
                        return 4;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisRechtPersonArt.MitEigentum:
                    {
                        return 5;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisRechtPersonArt.GesamtEigentum:
                    {
                        return 6;
                    }
                case BELDERIX.IM.CH.AVGBS.Serialization.GB2AVEigentumsverhaeltnisRechtPersonArt.Herrenlos:
                    {
                        return 7;
                    }
                default:
                    {
                        return 1;
                    }
            }
        }
    }
}
