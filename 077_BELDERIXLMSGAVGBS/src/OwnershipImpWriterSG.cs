/*
 * Imports land-register ownership data into the AVGBS feature classes, choosing a full reload or a
 * partial update from the file name. A partial import first collects, starting from the delivered
 * properties, their existing property, ownership and community-partner rows, and follows ownership
 * and partner links to the connected persons and neighbouring properties; the collected rows are
 * then deleted. Persons are next updated in place by their TID or bulk-inserted. Persons and
 * linked properties left without any ownership are removed, and partners, properties and both
 * ownership kinds are inserted anew through one bulk inserter. The six FID lists hold the state of
 * one import run and are reset when it starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.IM.CH.AVGBS.Serialization;

namespace BELDERIX.LM.SG.AVGBS
{
    /// <summary>
    /// Writer registered under the key "SG" that adds a partial import path; a full import is left
    /// to the inherited FullImport.
    /// </summary>
    [Implementation("SG")]
    class OwnershipImpWriterSG : OwnershipImpWriter
    {
        /// <summary>
        /// Existing AVGBS_PROPERTY FIDs that match a delivered property; these rows are deleted and
        /// the properties are inserted again from the delivery.
        /// </summary>
        private List<long> fidProperties = new List<long>();
        /// <summary>
        /// Properties linked to a delivered property by a property ownership but not delivered
        /// themselves; after the person pass they are deleted only if no ownership still refers to
        /// them.
        /// </summary>
        private List<long> relatedProperties = new List<long>();
        /// <summary>
        /// Property-ownership rows touching a delivered property, all deleted before reinsertion.
        /// </summary>
        private List<long> fidPropOwnerships = new List<long>();
        /// <summary>
        /// Person-ownership rows on delivered properties, all deleted before reinsertion.
        /// </summary>
        private List<long> fidPersOwnerships = new List<long>();
        /// <summary>
        /// Persons reachable from delivered properties through person ownerships and partner links;
        /// a person is taken off this list when the delivery updates or inserts it, and any person
        /// still listed is deleted if it is left without links.
        /// </summary>
        private List<long> fidPersons = new List<long>();
        /// <summary>
        /// Community-partner rows of the persons in fidPersons, in either role, all deleted before
        /// reinsertion.
        /// </summary>
        private List<long> fidComPartners = new List<long>();

        public OwnershipImpWriterSG(TBConnection connection)
            : base(connection)
        {
        }

        public override void ImportOwnershipData(string filename, System.Collections.Generic.List<object> ownershipdata)
        {
            // The lists are instance fields, so clearing them keeps FIDs collected for one file
            // from affecting the next import done by the same writer.
            fidProperties.Clear();
            relatedProperties.Clear();
            fidPropOwnerships.Clear();
            fidPersOwnerships.Clear();
            fidPersons.Clear();
            fidComPartners.Clear();

            if (RemoveExistingData(filename))
            {
                FullImport(ownershipdata);
            }
            else
            {
                PartialImport(ownershipdata);
            }
        }

        public override bool RemoveExistingData(string filename)
        {
            FileInfo fileinfo = new FileInfo(filename);
            // A name such as "X_Eigentum_Teil_1.xml" gives false and a partial import, and every
            // other name gives true. The method only makes this choice and deletes nothing itself.
            if (fileinfo.Name.Contains("_Eigentum_Teil_")) // only import /remove data in case all data is delivered (i.e. not "Eigentum_Teil")
            {
                return false;
            }

            return true;
        }

        private void PartialImport(List<Object> ownershipdata)
        {
            // The TID-to-FID mapping is refilled by UpdatePerson and InsertPerson during this run.
            id2FidMapping.Clear();

            // Runs before any of the loops below, which read people, partners, properties and the
            // two ownership lists.
            SortOwnershipData(ownershipdata);

            // Collection must be complete before anything is deleted, because the lookups follow
            // ownership and partner rows that RemoveOldFeatures removes.
            GetFeaturesForProperties();
            RemoveOldFeatures();

            bulkInserter = BulkInserter.Create(this.connection, BulkInserter.InsertMethod.AlwaysNewTransaction);
            fidGetter = FidGetter.Create(connection);

            // Reserves one FID for each delivered object of the five kinds; updated persons keep
            // their existing FID and draw none.
            fidGetter.ReserveFids(people.Count + partners.Count + 
                properties.Count + personownerships.Count + propertyownerships.Count);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson person in people)
            {
                long fidperson = 0;
                // An existing person is updated rather than replaced, so its FID stays the same
                // and ownership rows of undelivered properties that point to it remain valid.
                if (TryGetPersonFid(person, ref fidperson))
                {
                    UpdatePerson(person, fidperson);
                }
                else
                {
                    InsertPerson(person);
                }
            }
            bulkInserter.FeatureClassFinished(personFc);
           

            // This must run after the person loop, which takes delivered persons off fidPersons,
            // and before the inserts below, so the link checks see only rows that survived
            // RemoveOldFeatures, that is, links to data outside this delivery.
            RemoveObsoletePersonsAndProperties();

            // Partners, properties and ownerships are all inserted new. Each feature class is
            // closed with FeatureClassFinished before the next one is started.
            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber partner in partners)
            {
                InsertCommunityPartner(partner);
            }
            bulkInserter.FeatureClassFinished(partnerFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck property in properties)
            {
                InsertProperty(property);
            }
            bulkInserter.FeatureClassFinished(propertyFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson personownership in personownerships)
            {
                InsertPersonOwnership(personownership);
            }
            bulkInserter.FeatureClassFinished(personOwnershipFc);

            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck propertyownership in propertyownerships)
            {
                InsertPropertyOwnership(propertyownership);
            }

            bulkInserter.FeatureClassFinished(propertyOwnershipFc);


            // Blocks until the bulk inserter has handled every queued feature.
            bulkInserter.WaitForCompletion();
        }

        protected void UpdatePerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson person, long fidperson)
        {
            Feature personfeature = personFc.GetFeature(fidperson);

            personfeature.Attributes["ADD_RECEIVER_INFO"].Value = person.ZusatzinformationEmpfaenger;
            // DateTime.Now only fills the ref argument; BIRTH_DATE is written only when
            // TryCreateDate succeeds, so an incomplete date leaves the stored value unchanged.
            DateTime birthdate = DateTime.Now;

            if (TryCreateDate(person.Geburtsjahr, person.Geburtsmonat, person.Geburtstag, ref birthdate))
                personfeature.Attributes["BIRTH_DATE"].Value = birthdate;

            personfeature.Attributes["BUILDING_DESCRIPTION"].Value = person.GebaeudeBezeichnung;
            personfeature.Attributes["CITY"].Value = person.Ortschaft;
            personfeature.Attributes["COUNTRY"].Value = person.Land;
            personfeature.Attributes["DOMICILE"].Value = person.Sitz;
            personfeature.Attributes["CH_EPID"].Value = person.EPID;
            personfeature.Attributes["FIRST_NAME"].Value = person.Vorname;
            personfeature.Attributes["HOUSE"].Value = person.Hausnummer;
            // Gender and person type are overwritten only when the delivery marks them as
            // specified; otherwise the stored ids stay.
            if (person.GeschlechtSpecified)
                personfeature.Attributes["ID_GENDER"].Value = GetGenderId(person.Geschlecht);
            if (person.ArtSpecified)
                personfeature.Attributes["ID_PERSON_TYPE"].Value = GetPersonTypeId(person.Art);
            personfeature.Attributes["MAIL_SERVICE"].Value = person.PostDienstleistung;
            personfeature.Attributes["NAME"].Value = person.Name;
            personfeature.Attributes["POSTAL_CODE"].Value = person.PLZ;
            personfeature.Attributes["STREET"].Value = person.Strasse;
            personfeature.Attributes["CH_UID"].Value = person.UID;
            personfeature.Attributes["URBAN_DISTRICT"].Value = person.Ortsteil;
            personfeature.Attributes["PERSON_IDENT"].Value = person.TID;

            // Writes straight to the feature class, not through the bulk inserter, because the row
            // already exists.
            personFc.UpdateFeature(ref personfeature);

            id2FidMapping.Add(person.TID, personfeature.FID);

            // Taking the person off fidPersons keeps RemoveObsoletePersonsAndProperties from
            // deleting a person that the delivery still contains.
            if (fidPersons.Contains(fidperson))
            {
                fidPersons.Remove(fidperson);
            }

            OnFeatureImported();
        }

        protected override void InsertPerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson person)
        {
            // The FID comes from the block reserved in PartialImport, and the feature goes to the
            // bulk inserter instead of being written at once.
            Feature personfeature = personFc.CreateFeature(fidGetter.NextFid);
            personfeature.Attributes["ADD_RECEIVER_INFO"].Value = person.ZusatzinformationEmpfaenger;
            
            DateTime birthdate = DateTime.Now;
            // If no valid date can be built, BIRTH_DATE is left unset on the new feature.
            if (TryCreateDate(person.Geburtsjahr, person.Geburtsmonat, person.Geburtstag, ref birthdate))
                personfeature.Attributes["BIRTH_DATE"].Value = birthdate;

            personfeature.Attributes["BUILDING_DESCRIPTION"].Value = person.GebaeudeBezeichnung;
            personfeature.Attributes["CITY"].Value = person.Ortschaft;
            personfeature.Attributes["COUNTRY"].Value = person.Land;
            personfeature.Attributes["DOMICILE"].Value = person.Sitz;
            personfeature.Attributes["CH_EPID"].Value = person.EPID;
            personfeature.Attributes["FIRST_NAME"].Value = person.Vorname;
            personfeature.Attributes["HOUSE"].Value = person.Hausnummer;
            if (person.GeschlechtSpecified)
                personfeature.Attributes["ID_GENDER"].Value = GetGenderId(person.Geschlecht);
            if (person.ArtSpecified)
                personfeature.Attributes["ID_PERSON_TYPE"].Value = GetPersonTypeId(person.Art);
            personfeature.Attributes["MAIL_SERVICE"].Value = person.PostDienstleistung;
            personfeature.Attributes["NAME"].Value = person.Name;
            personfeature.Attributes["POSTAL_CODE"].Value = person.PLZ;
            personfeature.Attributes["STREET"].Value = person.Strasse;
            personfeature.Attributes["CH_UID"].Value = person.UID;
            personfeature.Attributes["URBAN_DISTRICT"].Value = person.Ortsteil;
            personfeature.Attributes["PERSON_IDENT"].Value = person.TID;

            bulkInserter.HandleFeature(personfeature);

            id2FidMapping.Add(person.TID, personfeature.FID);

            if (fidPersons.Contains(personfeature.FID))
            {
                fidPersons.Remove(personfeature.FID);
            }

            OnFeatureImported();
        }

        /// <summary>
        /// Finds the LM_OW_PROPERTY row for a delivered property of type Liegenschaft or
        /// MitEigAnteilStockwerk, by EGRID when one is given and otherwise by number, canton and
        /// number domain.
        /// </summary>
        protected override bool TryGetLmPropertyForProperty(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck property, ref long fidlmproperty)
        {
            if ((property.Art != GB2AVGrundstuecksArtGB.Liegenschaft) && (property.Art != GB2AVGrundstuecksArtGB.MitEigAnteilStockwerk))
            {
                return false;
            }

            // SubKreis is checked even when an EGRID is present. It needs at least three
            // characters because the non-EGRID query splits it into a two-character canton and the
            // remainder.
            if (string.IsNullOrEmpty(property.Nummer.GB2AVGrundstueckNummer.SubKreis) || property.Nummer.GB2AVGrundstueckNummer.SubKreis.Length < 3)
            {
                return false;
            }

            using (Command command = new Command("", this.connection))
            {
                if (!string.IsNullOrEmpty(property.Nummer.GB2AVGrundstueckNummer.EGRID))
                {
                    command.CommandText = "select p.FID from LM_OW_PROPERTY p where p.EGRIS_EGRID = :egrid";
                    command.Parameters.Add(new DataParameter("egrid", DbDataType.String, property.Nummer.GB2AVGrundstueckNummer.EGRID, System.Data.ParameterDirection.Input));
                }
                else
                {
                    // Example: SubKreis "AB12" gives canton "AB" and number domain "12", and the
                    // property number must match as well.
                    command.CommandText = "select p.FID from LM_OW_PROPERTY p,  LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD c where p.PROPERTY_NUMBER = :propertynumber and P.FID_IDENTND = nd.FID and ND.ID_CANTON = c.ID and c.VALUE = :canton and ND.NUMBERND = :numberdomain";
                    command.Parameters.Add(new DataParameter("propertynumber", DbDataType.String, property.Nummer.GB2AVGrundstueckNummer.Nummer, ParameterDirection.Input));
                    command.Parameters.Add(new DataParameter("canton", DbDataType.String, property.Nummer.GB2AVGrundstueckNummer.SubKreis.Substring(0, 2), ParameterDirection.Input));
                    command.Parameters.Add(new DataParameter("numberdomain", DbDataType.String, property.Nummer.GB2AVGrundstueckNummer.SubKreis.Substring(2), ParameterDirection.Input));
                }
                using (DataReader dataReader = command.ExecuteReader())
                {
                    // Succeeds only on exactly one match; no row or a second row returns false and
                    // leaves fidlmproperty unchanged.
                    if (dataReader.Read())
                    {
                        long fid = dataReader.GetInt64(0);
                        if (dataReader.Read())
                        {
                            return false;
                        }
                        fidlmproperty = fid;
                        return true;
                    }
                }
            }
            return false;
        }

        private void RemoveOldFeatures()
        {
            // Persons are not deleted here; they are kept or removed later, depending on the
            // delivery and on the links that remain.
            propertyFc.DeleteFeatures(fidProperties);
            propertyOwnershipFc.DeleteFeatures(fidPropOwnerships);
            personOwnershipFc.DeleteFeatures(fidPersOwnerships);
            partnerFc.DeleteFeatures(fidComPartners);
        }

        /// <summary>
        /// Deletes candidate persons and related properties that no remaining ownership or partner
        /// row refers to.
        /// </summary>
        private void RemoveObsoletePersonsAndProperties()
        {
            List<long> fidpersonsremove = new List<long>();
            // At this point fidPersons holds only collected persons that the delivery did not
            // contain.
            foreach (long fidperson in fidPersons)
            {
                if (!HasPersonOwnerships(fidperson))
                {
                    fidpersonsremove.Add(fidperson);
                }
            }

            if (fidpersonsremove.Count > 0)
            {
                personFc.DeleteFeatures(fidpersonsremove);
            }

            List<long> fidpropsremove = new List<long>();
            // relatedProperties never holds a delivered property, so only undelivered neighbours
            // can be deleted here.
            foreach (long fidproperty in relatedProperties)
            {
                if (!HasPropertyOwnerships(fidproperty))
                {
                    fidpropsremove.Add(fidproperty);
                }
            }

            if (fidpropsremove.Count > 0)
            {
                propertyFc.DeleteFeatures(fidpropsremove);
            }
        }

        private bool HasPersonOwnerships(long fidperson)
        {
            using (Command command = this.connection.CreateCommand())
            {
                // A person counts as used if it owns a property or appears on either side of a
                // community-partner row; the parameter is bound once and used in all three
                // conditions.
                command.CommandText = "select distinct 1 from AVGBS_PERSON_OWNERSHIP po where po.FID_OWNING_PERSON = :fidperson union select distinct 1 from AVGBS_COMMUNITY_PARTNER cp where cp.FID_COMMUNITY = :fidperson or cp.FID_PARTNER = :fidperson";
                command.Parameters.Add(new DataParameter("fidperson", DbDataType.Int64, fidperson, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool HasPropertyOwnerships(long fidproperty)
        {
            using (Command command = this.connection.CreateCommand())
            {
                // A property counts as used if it is owned or owning in a property ownership, or
                // is owned by a person.
                command.CommandText = "select distinct 1 from AVGBS_PROPERTY_OWNERSHIP po where  po.FID_OWNED_PROPERTY = :fidproperty or po.FID_OWNING_PROPERTY = :fidproperty union select distinct 1 from  AVGBS_PERSON_OWNERSHIP pe where pe.FID_OWNED_PROPERTY = :fidproperty";
                command.Parameters.Add(new DataParameter("fidproperty", DbDataType.Int64, fidproperty, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For each delivered property found in AVGBS_PROPERTY, collects its ownership rows, its
        /// owning persons and, through them, partner rows and further persons. Properties not found
        /// are skipped and only inserted later.
        /// </summary>
        private void GetFeaturesForProperties()
        {
            foreach (GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck property in properties)
            {
                long fidproperty = 0;
                if (TryGetPropertyFid(property, ref fidproperty))
                {
                    // A property delivered twice is expanded only once.
                    if (!fidProperties.Contains(fidproperty))
                    {
                        fidProperties.Add(fidproperty);
                        GetPropertyOwnerships(fidproperty);
                        GetOwningPersons(fidproperty);
                    }

                    // Example: the delivery lists A and then B, and A owns B. Processing A puts B
                    // into relatedProperties; processing B adds it to fidProperties and takes it
                    // out of relatedProperties.
                    if (relatedProperties.Contains(fidproperty))
                    {
                        relatedProperties.Remove(fidproperty);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive walk over community-partner links; the Contains check stops it on cycles, such
        /// as a person who is both partner and community of another.
        /// </summary>
        private void GetDirectRelatedPersonFeatures(long fidperson)
        {
            if (!fidPersons.Contains(fidperson))
            {
                fidPersons.Add(fidperson);

                GetPartnerPersons(fidperson);
                GetCommunityPersons(fidperson);
            }
        }

        private void GetPropertyOwnerships(long fidproperty)
        {
            using (Command command = this.connection.CreateCommand())
            {
                command.CommandText = "select po.FID, po.FID_OWNING_PROPERTY, po.FID_OWNED_PROPERTY from AVGBS_PROPERTY_OWNERSHIP po where po.FID_OWNING_PROPERTY = :fidproperty or po.FID_OWNED_PROPERTY = :fidproperty";
                command.Parameters.Add(new DataParameter("fidproperty", DbDataType.Int64, fidproperty, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        if (!fidPropOwnerships.Contains(dataReader.GetInt64(0)))
                        {
                            fidPropOwnerships.Add(dataReader.GetInt64(0));
                        }

                        // The property on the other side of the ownership becomes a related
                        // property unless it is this property or is already collected in either
                        // list.
                        if (fidproperty != dataReader.GetInt64(1) && !relatedProperties.Contains(dataReader.GetInt64(1)) && !fidProperties.Contains(dataReader.GetInt64(1)))
                        {
                            relatedProperties.Add(dataReader.GetInt64(1));
                        }

                        if (fidproperty != dataReader.GetInt64(2) && !relatedProperties.Contains(dataReader.GetInt64(2)) && !fidProperties.Contains(dataReader.GetInt64(2)))
                        {
                            relatedProperties.Add(dataReader.GetInt64(2));
                        }
                    }
                }
            }
        }

        private void GetOwningPersons(long fidproperty)
        {
            using (Command command = this.connection.CreateCommand())
            {
                command.CommandText = "select po.FID, po.FID_OWNING_PERSON from AVGBS_PERSON_OWNERSHIP po where po.FID_OWNED_PROPERTY = :fidproperty";
                command.Parameters.Add(new DataParameter("fidproperty", DbDataType.Int64, fidproperty, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        if (!fidPersOwnerships.Contains(dataReader.GetInt64(0)))
                        {
                            fidPersOwnerships.Add(dataReader.GetInt64(0));
                        }

                        // Each owning person is expanded through its partner links.
                        GetDirectRelatedPersonFeatures(dataReader.GetInt64(1));
                    }
                }
            }

        }

        private void GetPartnerPersons(long fidperson)
        {
            using (Command command = this.connection.CreateCommand())
            {
                // Follows links where the person is the community, and collects its partners.
                command.CommandText = "select cp.FID, cp.FID_PARTNER from AVGBS_COMMUNITY_PARTNER cp where cp.FID_COMMUNITY = :fidperson";
                command.Parameters.Add(new DataParameter("fidperson", DbDataType.Int64, fidperson, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        if (!fidComPartners.Contains(dataReader.GetInt64(0)))
                        {
                            fidComPartners.Add(dataReader.GetInt64(0));
                        }

                        GetDirectRelatedPersonFeatures(dataReader.GetInt64(1));
                    }
                }
            }

        }

        private void GetCommunityPersons(long fidperson)
        {
            using (Command command = this.connection.CreateCommand())
            {
                // Follows links where the person is the partner, and collects its communities.
                command.CommandText = "select cp.FID, cp.FID_COMMUNITY from AVGBS_COMMUNITY_PARTNER cp where cp.FID_PARTNER = :fidperson";
                command.Parameters.Add(new DataParameter("fidperson", DbDataType.Int64, fidperson, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        if (!fidComPartners.Contains(dataReader.GetInt64(0)))
                        {
                            fidComPartners.Add(dataReader.GetInt64(0));
                        }

                        GetDirectRelatedPersonFeatures(dataReader.GetInt64(1));
                    }
                }
            }
        }

        private bool TryGetPropertyFid(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck property, ref long fidproperty)
        {
            using (Command command = this.connection.CreateCommand())
            {
                // Matches the full SubKreis against DISTRICT, with the property type id from Art;
                // if several rows match, the first one read is used.
                command.CommandText = "select p.FID from AVGBS_PROPERTY p where p.PROPERTY_NUMBER = :propertynumber and p.DISTRICT = :numberdomain and p.ID_PROPERTY_TYPE = :propertytype";
                command.Parameters.Add(new DataParameter("numberdomain", DbDataType.String, property.Nummer.GB2AVGrundstueckNummer.SubKreis, ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("propertynumber", DbDataType.String, property.Nummer.GB2AVGrundstueckNummer.Nummer, ParameterDirection.Input));
                command.Parameters.Add(new DataParameter("propertytype", DbDataType.Int64, OwnershipImpWriter.GetPropertyTypeId(property.Art), ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        fidproperty = dataReader.GetInt64(0);
                        return true;
                    }
                }
            }

            return false;
        }

        private bool TryGetPersonFid(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson person, ref long fidperson)
        {
            using (Command command = this.connection.CreateCommand())
            {
                // A person is identified only by PERSON_IDENT equal to the delivered TID; the
                // first matching row is used.
                command.CommandText = "select p.FID from AVGBS_PERSON p where p.PERSON_IDENT = :personident";
                command.Parameters.Add(new DataParameter("personident", DbDataType.String, person.TID, ParameterDirection.Input));

                using (DataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        fidperson = dataReader.GetInt64(0);
                        return true;
                    }
                }
            }

            return false;
        }

    } // class OwnershipImpWriterSG 

} // namespace BELDERIX.LM.SG.AVGBS
