/*
 * Imports data checks from XML files into the connection's data check collection and rebuilds
 * their parent links along the way. DeserializeDataChecks reads every DataCheck element into a
 * dictionary keyed by its file ID. ImportDataCheckFromFile then inserts each check through
 * InsertDataCheck, which uses GetFinalParentDataCheckId to insert a check's parent first so the
 * child can point at the parent's new ID. The per-file map of added checks and the shared
 * in-progress set keep a check from being added twice and stop parent cycles.
 * RemoveExistingDataChecks is a separate call, made before imports, that clears the collection.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using log4net;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    internal class DataCheckHelper
    {
        private TBConnection connection;
        private ILog logger;
        private string documentName;
        /// <summary>
        /// File IDs of checks whose parent chain is being resolved right now; cleared at the start
        /// of each file import and used to detect ParentDataCheckID cycles.
        /// </summary>
        private HashSet<long> dataChecksInProgress = new HashSet<long>();

        internal DataCheckHelper(TBConnection connection, ILog logger)
        {
            this.connection = connection;
            this.logger = logger;

            documentName = connection.DocumentName;
        }

        internal bool ImportDataCheckFromFile(string filePath)
        {
            var success = true;
            // Every check whose parent is not among the file's IDs ends up with this parent ID, so
            // -1 marks a top-level check.
            long absoluteParentDataCheckID = -1;

            Dictionary<long, DataCheck> importedDataChecks = DeserializeDataChecks(filePath);
            // Maps file IDs to the checks created in the connection and is shared with the
            // recursion, so a parent inserted on behalf of a child is not inserted again when the
            // loop reaches it.
            IDictionary<long, DataCheck> alreadyAddedDataChecks = new Dictionary<long, DataCheck>();
            dataChecksInProgress.Clear();

            foreach (var idDataCheck in importedDataChecks)
            {
                // A null result (cycle, unresolved parent or name already present) fails the file,
                // but the loop goes on with the remaining checks.
                if (InsertDataCheck(absoluteParentDataCheckID, idDataCheck.Value, importedDataChecks, alreadyAddedDataChecks) == null)
                {
                    logger.Error(string.Format(Resources.MultiConfigImport_DataCheckImportError,
                        Path.GetFileName(idDataCheck.Value.Name), documentName));
                    success = false;
                }
            }

            // The count is of checks actually created, so it can be lower than the number of
            // DataCheck elements read.
            logger.Info(string.Format(Resources.MultiConfigImport_DataCheckImportSuccess,
                alreadyAddedDataChecks.Count(), Path.GetFileName(filePath), documentName));

            return success;
        }

        internal void RemoveExistingDataChecks()
        {
            connection.DataChecks.Clear();
        }

        private Dictionary<long, DataCheck> DeserializeDataChecks(string filePath)
        {
            var dataChecks = new Dictionary<long, DataCheck>();

            using (var stream = File.OpenRead(filePath))
            {
                var reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "DataCheck")
                    {
                        var dataCheckRow = DeserializeDataCheck(reader, filePath);
                        // A repeated ID in one file makes Dictionary.Add throw, which ends the
                        // read of the whole file.
                        dataChecks.Add(dataCheckRow.ID, dataCheckRow);
                    }
                }
            }

            return dataChecks;
        }

        private DataCheck DeserializeDataCheck(XmlReader reader, string filePath)
        {
            var id = (long)-1;
            var name = "";
            var description = "";
            var dataCheckSqlStatement = "";
            var parentID = (long)-1;
            var withoutRLS = false;
            var active = true;
            var moduleName = "";

            // Attributes are read by position; unknown names are ignored and missing ones keep the
            // defaults above, so a check without Active stays active.
            for (int i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                switch (reader.Name)
                {
                    case "Active":
                        active = reader.ReadContentAsBoolean();
                        break;
                    case "DataCheckSqlStatement":
                        dataCheckSqlStatement = reader.ReadContentAsString();
                        break;
                    case "Description":
                        description = reader.ReadContentAsString();
                        break;
                    case "ID":
                        id = reader.ReadContentAsLong();
                        break;
                    case "ModuleName":
                        moduleName = reader.ReadContentAsString();
                        break;
                    case "Name":
                        name = reader.ReadContentAsString();
                        break;
                    case "ParentDataCheckID":
                        parentID = reader.ReadContentAsLong();
                        break;
                    case "SelectedOnTriggered":
                        _ = reader.ReadContentAsBoolean();
                        break;
                    case "WithoutRLS":
                        withoutRLS = reader.ReadContentAsBoolean();
                        break;
                    default:
                        break;
                }
            }

            // Both checks only log; the DataCheck is still built with the default -1 ID or the
            // empty name.
            if (id == -1)
            {
                logger.Error(string.Format(Resources.MultiConfigImport_DataCheckIdInvalid, name, filePath));
            }

            if (string.IsNullOrEmpty(name))
            {
                logger.Error(string.Format(Resources.MultiConfigImport_DataCheckNameInvalid, id, filePath));
            }


            return new DataCheck(connection, id, name, description, dataCheckSqlStatement, parentID, withoutRLS, moduleName, active);
        }

        /// <summary>
        /// Returns the check created in the connection, or the one already created for this file
        /// ID, or null when the check cannot be inserted.
        /// </summary>
        private DataCheck InsertDataCheck(long absoluteParentDataCheckID, DataCheck dataCheck, IDictionary<long, DataCheck> idToDataCheck, IDictionary<long, DataCheck> alreadyAddedDataChecks)
        {
            if (alreadyAddedDataChecks.ContainsKey(dataCheck.ID))
            {
                return alreadyAddedDataChecks[dataCheck.ID];
            }

            // Recursion follows ParentDataCheckID through the file; a cycle in those IDs is
            // rejected with null.
            if (!dataChecksInProgress.Add(dataCheck.ID))
            {
                return null;
            }
            // Example: B (ID 7, parent 5) comes first; parent 5 is in the file, so A is inserted
            // with parent -1 and B's parent becomes A's new ID. When the loop reaches A, it is
            // returned from alreadyAddedDataChecks. If A instead had parent 7, resolving A would
            // re-enter B, which is still in progress, and both would get null.
            var finalParentDataCheckId = GetFinalParentDataCheckId(absoluteParentDataCheckID, dataCheck.ParentDataCheckID, idToDataCheck, alreadyAddedDataChecks);
            dataChecksInProgress.Remove(dataCheck.ID);
            if (!finalParentDataCheckId.HasValue)
            {
                logger.Error(string.Format(Resources.MultiConfigImport_DataCheckImportSingleError
                    , dataCheck.ParentDataCheckID, documentName));
                return null;
            }

            dataCheck.ParentDataCheckID = finalParentDataCheckId.Value;
            // An existing check with the same name rejects this one, and any child in the file
            // that depends on it then fails too.
            if (connection.DataChecks.Contains(dataCheck.Name))
            {
                logger.Error(string.Format(Resources.MultiConfigImport_DataCheckRedundantNameError
                    , dataCheck.ParentDataCheckID, documentName));
                return null;
            }

            var newDataCheck = CreateNewDataCheckFromExisting(connection, dataCheck);
            connection.DataChecks.Add(newDataCheck);
            alreadyAddedDataChecks.Add(dataCheck.ID, newDataCheck);
            return newDataCheck;
        }

        private long? GetFinalParentDataCheckId(long absoluteParentDataCheckID, long currentParentDataCheckID, IDictionary<long, DataCheck> idToDataCheck, IDictionary<long, DataCheck> alreadyAddedDataChecks)
        {
            // Only IDs present in the same file are followed; any other parent ID, including one
            // belonging to an existing check, is replaced by absoluteParentDataCheckID.
            if (idToDataCheck.ContainsKey(currentParentDataCheckID))
            {
                var currentParentDataCheck = idToDataCheck[currentParentDataCheckID];
                var insertedParentDataCheck = InsertDataCheck(absoluteParentDataCheckID, currentParentDataCheck, idToDataCheck, alreadyAddedDataChecks);
                return insertedParentDataCheck == null ? null : (long?)insertedParentDataCheck.ID;
            }

            return absoluteParentDataCheckID;
        }

        /// <summary>
        /// Copies the name, parent, description, RLS flag, SQL and active state; the file's ID and
        /// module name are not passed on.
        /// </summary>
        private DataCheck CreateNewDataCheckFromExisting(TBConnection connection, DataCheck dataCheck)
        {
            return new DataCheck(connection, dataCheck.Name)
            {
                ParentDataCheckID = dataCheck.ParentDataCheckID,
                Description = dataCheck.Description,
                WithoutRLS = dataCheck.WithoutRLS,
                DataCheckSqlStatement = dataCheck.DataCheckSqlStatement,
                Active = dataCheck.Active,
            };
        }

    }
}
