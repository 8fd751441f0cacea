/*
 * Holds the shared state of one Interlis 2 export run: the XML writer and its settings, the topic,
 * table and feature id being written, the geometry and structure lists, and a value mapper. The
 * constructor builds the XML settings and reads the OID type and prefix from the document
 * settings, or from the connection settings when there is no document. The class-name methods and
 * GetCurrentTopicBID read currentIliTopic and currentIliTable, so the caller must set these first.
 * The CreateNew methods replace the list fields rather than clear them.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.ILIDataType;
using System;
using System.Xml;

namespace BELDERIX.IM.CH.Interlis2Export.InterlisExport
{
    sealed class MethodData
    {
        internal XmlWriter interlisWriter;
        internal XmlWriterSettings settings;

        internal IliTopic currentIliTopic;
        internal IliTable currentIliTable;
        internal long currentFid;

        internal GeometryList geometryList;
        internal StructureList structureList;

        private OIDController interlis2OidController = new OIDController();
        private const string DEFAULTINTERLIS2OIDPREFIX = "ch152ck8";

        /// <summary>
        /// Stays false when the checker rejects the stored settings, which makes GetCurrentTopicBID
        /// fall back to the default prefix.
        /// </summary>
        private bool interlis2OidTypeIsDefined;
        private OidType interlis2OidType;
        private string interlis2OidPrefix;

        internal ValueMapper valueMapper;

        internal MethodData(Autodesk.Map.IM.Data.TBConnection connection)
        {
            geometryList = new GeometryList();
            structureList = new StructureList();
            valueMapper = new ValueMapper();

            SetXmlSettings();
            SetInterlis2OidSettings(connection);
        }

        void SetXmlSettings()
        {
            // UTF8Encoding(false) writes no byte order mark, while the XML declaration is still
            // written.
            settings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = false,
                NewLineOnAttributes = false,
                Encoding = new System.Text.UTF8Encoding(false)
            };
        }

        void SetInterlis2OidSettings(Autodesk.Map.IM.Data.TBConnection connection)
        {
            Ili2OidChecker chekcer = new Ili2OidChecker();
            Autodesk.Map.IM.Settings.SettingsBase genericSettings;
            if (connection.GetDocument() == null) genericSettings = connection.GetSettings();
            else genericSettings = connection.GetDocument().Settings;

            if (chekcer.GetAndCheckOidTypeAndPrefix(genericSettings, out interlis2OidType, out interlis2OidPrefix))
            {
                interlis2OidTypeIsDefined = true;
            }
        }

        // NameSpace
        #region NameSpace
        internal string GetCurrentClassXmlName(string iliModelName)
        {
            // A table-level namespace replaces model and topic. Namespace "NS" and table "T" give
            // "NS.T"; otherwise model "M", topic "P" and table "T" give "M.P.T".
            if (!string.IsNullOrEmpty(currentIliTable.IliXmlNamespace))
            {
                return CreateClassXmlNamespace(currentIliTable.IliXmlNamespace, currentIliTable.IliTableName);
            }
            else
            {
                return CreateFullClassXmlNamespace(iliModelName, currentIliTopic.IliTopicName, currentIliTable.IliTableName);
            }
        }

        internal string GetClassXmlName(IliTable iliTable)
        {
            if (!string.IsNullOrEmpty(iliTable.IliXmlNamespace))
            {
                return CreateClassXmlNamespace(iliTable.IliXmlNamespace, iliTable.IliTableName);
            }
            else
            { 
                // Walks from table to topic to model to build the full name, so the table must be
                // linked to a topic.
                IliTopic topic = iliTable.GetIliTopic();
                return CreateFullClassXmlNamespace(topic.GetIliModel().ModelName, topic.IliTopicName, iliTable.IliTableName);
            }
        }

        string CreateClassXmlNamespace(string xmlNsAsString, string tableName)
        {
            return string.Format("{0}.{1}", xmlNsAsString, tableName);
        }

        string CreateFullClassXmlNamespace(string iliModelName, string topicName, string tableName)
        {
            return string.Format("{0}.{1}.{2}", iliModelName, topicName, tableName);
        }
        #endregion NameSpace

        internal void CreateNewGeomList()
        {
            // Swaps in a new empty list; the previous instance is not cleared.
            geometryList = new GeometryList();
        }

        internal void CreateNewStructureList()
        {
            structureList = new StructureList();
        }

        /// <summary>
        /// A stored BID always wins. STANDARDOID pads the topic id to 8 digits, e.g. prefix
        /// "abc" and id 7 give "abc00000007". UUIDOID gives a new value on every call, so the
        /// result must be kept if it is needed again.
        /// </summary>
        internal string GetCurrentTopicBID()
        {
            if (!string.IsNullOrEmpty(currentIliTopic.Bid)) return currentIliTopic.Bid;

            if (interlis2OidTypeIsDefined)
            {
                switch(interlis2OidType)
                {
                    case OidType.STANDARDOID:
                        // D8 pads but never truncates, so an id with more than eight digits
                        // appears in full.
                        return string.Format("{0}{1:D8}", interlis2OidPrefix, currentIliTopic.Id);
                    case OidType.UUIDOID:
                        return Guid.NewGuid().ToString();
                    case OidType.I32OID:
                        return currentIliTopic.Id.ToString();

                    default:
                        throw new Exception("Unknown Interlis2-OID type:" + interlis2OidType.GetType().Name);
                }
            }
            else
            {
                // Without valid OID settings the BID uses the fixed default prefix, then 000, then
                // the id padded to five digits. For example, id 7 gives the prefix followed by
                // 00000007.
                return GetGeneratedTID(0, currentIliTopic.Id);
            }
        }

        string GetGeneratedTID(long firstId, long secondId)
        {
            return string.Format("{0}{1:D3}{2:D5}", DEFAULTINTERLIS2OIDPREFIX, firstId, secondId);
        }
    }
}
