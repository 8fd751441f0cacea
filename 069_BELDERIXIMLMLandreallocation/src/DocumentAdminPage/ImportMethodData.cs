/*
 * Imports real estates and their boundary lines for the municipality identified by NbIdent. The
 * source is a document's connection and the target is the project connection. First the target's
 * municipality surface FIDs are read. Target real estates whose geometry interacts with those
 * surfaces get their import hint reset and are indexed by property number. Each source real estate
 * line with a known owner then either updates the matching target feature or is inserted as a new
 * one. Target lines on or inside the surfaces are deleted, and all source line geometries are
 * inserted again. OwStateType, set through SetStateType, chooses which target classes are written.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Data.Tools;
using Document = Autodesk.Map.IM.Forms.Document;
using RecordReader = Autodesk.Map.IM.Data.DAL.RecordReader;
using BELDERIX.IM.LM.Landreallocation.Controllers;
using BELDERIX.IM.LM.Landreallocation.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace BELDERIX.IM.LM.Landreallocation.DocumentAdminPage
{
    internal sealed class ImportMethodData
    {
        /// <summary>
        /// ImportData sets both connections. The private import helpers read them, so they only
        /// work after ImportData has assigned them.
        /// </summary>
        private TBConnection fromConnection;
        private TBConnection toConnection;

        internal string DocumentName { get; set; }
        internal string NbIdent { get; set; }
        internal OwStateTypes OwStateType { get; private set; }
        internal string OwStateTypeText { get; private set; }

        // Zählwert: Dokument
        internal int CountIliRealEstate { get; set; }

        // Zählwert: Dokument
        internal int CountIliRealEstateLine { get; set; }

        // Zählwert: Projektdb
        internal int CountInsertRealEstate { get; set; }

        // Zählwert: Projektdb
        internal int CountInsertRealEstateLine { get; set; }

        // Zählwert: Projektdb
        internal int CountUpdateRealEstate { get; set; }

        // Zählwert: Projektdb
        internal int CountDeleteRealEstateLine { get; set; }

        private FeatureClassNameHandler fcNameHandler = new FeatureClassNameHandler();

        /// <summary>
        /// Calling SetStateType with an empty string makes OldState with the text "Alter Bestand"
        /// the starting state.
        /// </summary>
        internal ImportMethodData(string documentName, string nbIdent)
        {
            DocumentName = documentName;
            NbIdent = nbIdent;
            SetStateType(string.Empty);
        }

        /// <summary>
        /// CheckIliTables calls this. ImportData does not, so the counters it increments add to
        /// whatever values they already hold.
        /// </summary>
        internal void ResetCounters()
        {
            CountIliRealEstate = 0;
            CountIliRealEstateLine = 0;

            CountInsertRealEstate = 0;
            CountInsertRealEstateLine = 0;
            CountUpdateRealEstate = 0;
            CountDeleteRealEstateLine = 0;
        }

        internal void SetStateType(string value)
        {
            // Matching is exact and case-sensitive. Any other text, including null or empty, falls
            // to OldState with a fixed text. For example, "neuer zustand" gives OldState.
            switch (value)
            {
                case "Neuer Zustand":
                    OwStateType = OwStateTypes.NewState;
                    OwStateTypeText = value;
                    break;
                case "Entwurfs Zustand":
                    OwStateType = OwStateTypes.PlanState;
                    OwStateTypeText = value;
                    break;
                default:
                    OwStateType = OwStateTypes.OldState;
                    OwStateTypeText = "Alter Bestand";
                    break;
            };
        }

        internal string GetDocumentInfoText()
        {
            return "Dokumentname: " + DocumentName + " - NB-Ident: " + NbIdent + " - Daten-Status: " + OwStateTypeText;
        }

        /// <summary>
        /// Reports problems as resource messages instead of throwing. The two document counts are
        /// filled only when all four source classes exist.
        /// </summary>
        internal string CheckIliTables(TBConnection tbConnection)
        {
            ResetCounters();
            Document iliDocument = tbConnection.TBSysConnection.Documents[DocumentName];
            if (iliDocument == null)
                return Resources.ImportMethodDataConnectionNotPossibleError;

            FeatureClass fcOwLine = iliDocument.TBConnection.FeatureClasses[fcNameHandler.GetIliOwClassName()];
            FeatureClass fcOwLabel = iliDocument.TBConnection.FeatureClasses[fcNameHandler.GetIliOwLabelClassName()];
            FeatureClass fcReLine = iliDocument.TBConnection.FeatureClasses[fcNameHandler.GetIliReClassName()];
            FeatureClass fcReLineGeom = iliDocument.TBConnection.FeatureClasses[fcNameHandler.GetIliReLineClassName()];

            if (fcOwLine == null || fcOwLabel == null || fcReLine == null || fcReLineGeom == null)
                return Resources.ImportMethodDataSeveralTablesNotFoundError;

            // GetFeatureCount is cast to int for the counters.
            CountIliRealEstate = (int)fcReLine.GetFeatureCount();
            CountIliRealEstateLine = (int)fcReLineGeom.GetFeatureCount();

            return Resources.ImportMethodDataDataSuccessfullyLoadedInfo;
        }

        internal string ImportData(TBConnection tbConnection, Action<string> writeProgressInformation)
        {
            this.toConnection = tbConnection;
            // The null-conditional means a missing document leaves fromConnection null, which the
            // next check turns into a message.
            this.fromConnection = tbConnection.TBSysConnection.Documents[DocumentName]?.TBConnection;

            if (toConnection == null || fromConnection == null)
                return Resources.ImportMethodDataImportFailedDueToConnectionProblemsError;

            // ToArray runs the lazy iterator once, so the municipality query runs only one time.
            // Without it, each of the two imports would run the query again and repeat its
            // progress message.
            long[] municipalityFids = ReadMunicipFidTsur(writeProgressInformation).ToArray();

            // Both imports always run, real estates first. Their two results then choose one of
            // four messages.
            bool realestateImported = ImportRealEstates(municipalityFids, writeProgressInformation);
            bool linesImported = ImportLines(municipalityFids, writeProgressInformation);

            if (!realestateImported && !linesImported)
                return Resources.ImportMethodDataProblemsImportingRealEstatesAndImportLines;

            if (!realestateImported)
                return Resources.ImportMethodDataProblemsImportingRealestatesError;

            if (!linesImported)
                return Resources.ImportMethodDataProblemsImportingLinesError;

            return Resources.ImportMethodDataImportFinishedCheckDataInfo;
        }

        /// <summary>
        /// Liefert die FID ueber die Positiv-Tabelle der Gemeinde an der NB-Ident haengt
        /// </summary>
        private IEnumerable<long> ReadMunicipFidTsur(Action<string> writeProgressInformation)
        {
            // Links municipality centroids to their surfaces through the TCEN table. Single quotes
            // in NbIdent are doubled for the SQL literal, so a'b becomes a''b. A null NbIdent is
            // treated as empty.
            string command = string.Format(@"select tsur.FID from GM_AD_MUNICIPALITY_C m
                join GM_AD_MUNICIPALITY_TCEN tcen on tcen.FID_CENTROID = m.FID
                join GM_AD_MUNICIPALITY_TSUR tsur on tsur.FID = tcen.FID_TSUR
                where m.NBIDENT = '{0}'", (NbIdent ?? string.Empty).Replace("'", "''"));

            // Because of yield, this message is written when enumeration starts, not when the
            // method is called.
            writeProgressInformation.Invoke(Resources.ImportMethodDataReadingMunicipalityDataInfo);
            // The using block closes the reader when enumeration ends or is abandoned.
            using (RecordReader reader = new RecordReader(toConnection))
            {
                reader.Open(command);
                while (reader.Read())
                {
                    yield return reader.LngValue("FID");
                }
            }
        }

        #region RealEstate

        private bool ImportRealEstates(IEnumerable<long> municipalityFids, Action<string> writeProgressInformation)
        {
            writeProgressInformation.Invoke(Resources.ImportMethodDataReadingRealEstateDataInfo);
            int changeCount = 100;

            List<long> realEstateFids = new List<long>();
            FeatureClass fcGs = toConnection.FeatureClasses["GM_AD_MUNICIPALITY_TSUR"];
            FeatureClass fcRealEstate = toConnection.FeatureClasses[fcNameHandler.GetReClassName(OwStateType)];

            // The IN condition on surface FIDs is split using the connection, and each part is
            // queried separately into one shared list.
            foreach (Condition condition in Condition.In(new QField(fcGs.Attributes.PrimaryKey), municipalityFids).Split(toConnection))
            {
                Condition cond = Condition.AnyInteract(new QField(fcGs.Attributes.Geometry), new QField(fcRealEstate.Attributes.Geometry));

                foreach (Record record in new Query().Select(new QField(fcRealEstate.Attributes.PrimaryKey)).From(new QTable(fcRealEstate), new QTable(fcGs)).Where(condition & cond).Execute(toConnection))
                {
                    // The query joins real estates with surfaces, so a real estate that touches
                    // several surfaces is added once for each of them.
                    realEstateFids.Add(record.GetInt64(0).Value);
                    // Progress is reported only at the moment the list holds exactly changeCount
                    // entries.
                    if (realEstateFids.Count == changeCount)
                    {
                        writeProgressInformation.Invoke(string.Format(Resources.ImportMethodDataAlreadyReadRealEstatesCountInfo, realEstateFids.Count));
                    }
                }
            }

            Dictionary<string, int> collectedFids = new Dictionary<string, int>();
            // The timestamp has the form day.month.year-hour:minute:second and is written into
            // every hint set during this import.
            string dateString = DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss");

            FeatureList realEstateList = fcRealEstate.GetFeatures(true, realEstateFids);
            // Passing collectedFids.Add builds the property-number index in the same pass as the
            // hint reset. A second feature with the same property number makes Dictionary.Add
            // throw.
            ResetAndUpdateRealestateImportHints(writeProgressInformation, fcRealEstate, realEstateFids, realEstateList, collectedFids.Add, dateString);

            UpdateRealestates(collectedFids, realEstateList, dateString, fcRealEstate, writeProgressInformation);

            // Returns true whenever the method finishes. Failures surface only as exceptions.
            return true;
        }

        private void UpdateRealestates(Dictionary<string, int> collectedFids, FeatureList realEstateList, string dateString, FeatureClass fcRealEstate, Action<string> writeProgressInformation)
        {
            writeProgressInformation.Invoke(Resources.ImportMethodDataRealestatesAreUpdated);

            // Obere Tabelle
            FeatureClass fcOwGeom = fromConnection.FeatureClasses[fcNameHandler.GetIliOwClassName()];
            // Obere Tabelle mit der Beschriftung zur UEF
            FeatureClass fcOwCtxt = fromConnection.FeatureClasses[fcNameHandler.GetIliOwLabelClassName()];
            // Obere Linien
            FeatureClass fcReLine = fromConnection.FeatureClasses[fcNameHandler.GetIliReClassName()];

            // Maps the FID of each source owner feature to its NUMMER, which is the property
            // number matched against LM_PROPERTY_NUMBER.
            Dictionary<long, string> gsDictionary = new Dictionary<long, string>();
            FindImportableRealestateFeatures(fcOwGeom, gsDictionary);

            foreach (Feature upperFeatureLine in fcReLine.GetFeatures())
            {
                // Der Tabelle liegt eine Relation zu Grunde, so dass man den tatsächlichen Namen aus der GS-Tabelle ziehen muss
                if (!upperFeatureLine.Attributes["LIEGENSCHAFT_VON"].IsDBNull)
                {
                    string gsKey = string.Empty;
                    // If the key is missing, TryGetValue leaves gsKey null, and the following
                    // check skips the line.
                    gsDictionary.TryGetValue(upperFeatureLine.Attributes["LIEGENSCHAFT_VON"].ValueLong, out gsKey);
                    if (!string.IsNullOrEmpty(gsKey))
                    {
                        int realEstateIndex;
                        // The stored value is the feature's position in realEstateList, recorded
                        // while the hints were reset.
                        if (collectedFids.TryGetValue(gsKey, out realEstateIndex))
                        {
                            Feature realEstateToUpdate = realEstateList[realEstateIndex];
                            // Updates stay in memory in realEstateList until UpdateFeatures saves
                            // the whole list after the loop.
                            realEstateToUpdate.Geometry = upperFeatureLine.Geometry;
                            realEstateToUpdate.Attributes["LM_IMPORT_HINT"].Value = string.Format(Resources.ImportMethodDataImportUpdatedInfo, dateString);
                            writeProgressInformation.Invoke(string.Format(Resources.ImportMethodDataUpdatedRealestateInfo, realEstateToUpdate.FID));
                            CountUpdateRealEstate++;
                        }
                        else
                        {
                            // A new feature is written at once by InsertFeature. It is not in
                            // realEstateList, so a later line with the same key inserts another
                            // feature.
                            Feature feature = fcRealEstate.CreateFeature();
                            feature.Geometry = upperFeatureLine.Geometry;
                            feature.Attributes["LM_PROPERTY_NUMBER"].Value = gsKey;
                            feature.Attributes["LM_IMPORT_HINT"].Value = string.Format(Resources.ImportMethodDataImportNewInfo, dateString);
                            fcRealEstate.InsertFeature(ref feature);
                            writeProgressInformation.Invoke(string.Format(Resources.ImportMethodDataInsertedRealestateInfo, feature.FID));
                            CountInsertRealEstate++;
                        }
                    }
                }
            }

            // Saves every listed feature. Those with no matching source line keep the "keine
            // Veränderung" hint.
            fcRealEstate.UpdateFeatures(realEstateList, true);
            writeProgressInformation.Invoke(Resources.ImportMethodDataRealestateChangesSavedInfo);
        }

        private void FindImportableRealestateFeatures(FeatureClass fcGS, Dictionary<long, string> gsDictionary)
        {
            foreach (Feature gsGeomFeature in fcGS.GetFeatures())
            {
                // Only owners that have a number and whose NBIDENT equals NbIdent exactly
                // (case-sensitive) can be imported.
                if (!gsGeomFeature.Attributes["NUMMER"].IsDBNull &&
                    !gsGeomFeature.Attributes["NBIDENT"].IsDBNull &&
                    gsGeomFeature.Attributes["NBIDENT"].ValueString.Equals(NbIdent))
                {
                    gsDictionary.Add(gsGeomFeature.FID, gsGeomFeature.Attributes["NUMMER"].ValueString);
                }
            }
        }

        private static void ResetAndUpdateRealestateImportHints(Action<string> writeProgressInformation, FeatureClass fcRealEstate, List<long> realEstateFids, FeatureList realEstateList, Action<string, int> addCollectedFidsAction, string dateString)
        {
            writeProgressInformation.Invoke(Resources.ImportMethodDataResetRealestateImportHintsInfo);
            for (int i = 0; i < realEstateList.Count; i++)
            {
                // This hint is the default. UpdateRealestates overwrites it only for real estates
                // that get a source geometry.
                realEstateList[i].Attributes["LM_IMPORT_HINT"].Value = string.Format("{0} - Import: keine Veränderung!", dateString);

                string eigentsnr = realEstateList[i].Attributes["LM_PROPERTY_NUMBER"].ValueString;

                if (!string.IsNullOrEmpty(eigentsnr))
                {
                    // Features without a property number are left out of the index, so they can
                    // never be matched and updated.
                    addCollectedFidsAction.Invoke(eigentsnr, i);
                }
            }
            // This saves the reset hints before any geometry changes, so the reset is stored even
            // if the update step fails later.
            fcRealEstate.UpdateFeatures(realEstateList, false);
        }

        #endregion RealEstate

        #region Line

        /// <summary>
        /// Deleting comes before inserting, so the newly inserted lines are not picked up by the
        /// delete query. Always returns true.
        /// </summary>
        private bool ImportLines(IEnumerable<long> municipalityFids, Action<string> writeProgressInformation)
        {
            writeProgressInformation.Invoke(Resources.ImportMethodDataImportLinesUpdateInfo);

            List<long> lineFidsToDelete = new List<long>();

            FeatureClass fcLineGeom = toConnection.FeatureClasses[fcNameHandler.GetReLineClassName(OwStateType)];

            FindToDeleteRealestateLines(municipalityFids, fcLineGeom, lineFidsToDelete);

            DeleteRealestateLines(writeProgressInformation, lineFidsToDelete, fcLineGeom);

            InsertRealestateLines(writeProgressInformation, fcLineGeom);

            return true;
        }

        private void FindToDeleteRealestateLines(IEnumerable<long> municipalityFids, FeatureClass fcLineGeom, List<long> lineFidsToDelete)
        {
            FeatureClass fcGs = toConnection.FeatureClasses["GM_AD_MUNICIPALITY_TSUR"];

            foreach (Condition gsCondition in Condition.In(new QField(fcGs.Attributes.PrimaryKey), municipalityFids).Split(toConnection))
            {
                // Selects lines that lie on a surface or are covered by one, within one chunk of
                // surface FIDs.
                foreach (Record record in new Query().Select(new QField(fcLineGeom.Attributes.PrimaryKey)).From(new QTable(fcLineGeom), new QTable(fcGs)).Where(gsCondition & (Condition.On(new QField(fcLineGeom.Attributes.Geometry), new QField(fcGs.Attributes.Geometry)) | Condition.Covers(new QField(fcGs.Attributes.Geometry), new QField(fcLineGeom.Attributes.Geometry)))).Execute(toConnection))
                {
                    // A line next to two surfaces can be collected twice. The delete step removes
                    // duplicates with Distinct.
                    lineFidsToDelete.Add(record.GetInt64(0).Value);
                }
            }
        }

        private void DeleteRealestateLines(Action<string> writeProgressInformation, List<long> lineFidsToDelete, FeatureClass fcLineGeom)
        {
            // Neue Linien (aus Import) werden ueberschrieben (geloescht) wenn sie noch vorhanden sind
            if (lineFidsToDelete.Count > 0)
            {
                writeProgressInformation.Invoke(string.Format(Resources.ImportMethodDataImportLinesDeleteLinesInfo, lineFidsToDelete.Count));
                // The counter takes the count returned by DeleteFeatures, which can differ from
                // the number of collected FIDs.
                CountDeleteRealEstateLine = fcLineGeom.DeleteFeatures(lineFidsToDelete.Distinct());
            }
        }

        /// <summary>
        /// Schreibt alle Linien der Bestandsdaten in die ProjektDB
        /// </summary>
        private void InsertRealestateLines(Action<string> writeProgressInformation, FeatureClass fcLineGeom)
        {
            // Reads every source line with no municipality filter, and copies only the geometry
            // into the target line class.
            FeatureClass fcReLine = fromConnection.FeatureClasses[fcNameHandler.GetIliReLineClassName()];
            int count = 0;
            foreach (Feature feature in fcReLine.GetFeatures())
            {
                // Each insert has its own try block, so a failing line is traced and skipped and
                // the rest continue. Only successful inserts are counted.
                try
                {
                    Feature transximFeature = fcLineGeom.CreateFeature();

                    transximFeature.Geometry = feature.Geometry;
                    fcLineGeom.InsertFeature(ref transximFeature);
                    writeProgressInformation.Invoke(string.Format(Resources.ImportMethodDataImportLinesInsertedLineInfo, transximFeature.FID, feature.FID));
                    count++;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
            // This replaces the counter's value, so it holds only the inserts from this run.
            CountInsertRealEstateLine = count;
        }

        #endregion Line
    }
}
