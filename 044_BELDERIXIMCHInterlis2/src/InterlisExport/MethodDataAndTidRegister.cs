/*
 * Holds the shared state of an INTERLIS XML export: the XmlWriter and its settings, the current
 * topic, table and feature id, the geometry and structure lists, and a value mapper. Class XML
 * names are built either as the table's own namespace plus table name, or as model, topic and
 * table names joined by dots. Transfer ids are built by putting a fixed prefix in front of two
 * zero-padded numbers. currentIliTopic and currentIliTable must be set before the methods that
 * read them are called. TidRegister remembers each transfer id with its table name, so repeated
 * ids are turned down and references can be checked against the table they should point to.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using BELDERIX.IM.CH.Interlis2.ILIDataType;
using ILI2 = BELDERIX.IM.CH.Interlis2.DbTables;

namespace BELDERIX.IM.CH.Interlis2.InterlisExport
{
    internal sealed class MethodData
    {
        internal System.Xml.XmlWriter interlisWriter;
        internal System.Xml.XmlWriterSettings settings;

        internal ILI2.IliTopic currentIliTopic;
        internal ILI2.IliTable currentIliTable;
        internal long currentFid;

        internal GeometryList geometryList;
        internal StructureList structureList;

        #region constructor
        /// <summary>
        /// Fixed prefix put in front of every generated transfer id.
        /// </summary>
        private const string INTERLISOID = "ch152ck8";

        internal MethodData()
        {
            this.geometryList = new GeometryList();
            this.structureList = new StructureList();

            this.valueMapper = new ValueMapper();

            SetXmlSettings();
        }

        private void SetXmlSettings()
        {
            settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = false;
            settings.NewLineOnAttributes = false;
            // Passing false to UTF8Encoding means no byte order mark is written before the XML
            // declaration.
            settings.Encoding = new UTF8Encoding(false);
        }
        #endregion constructor

        #region xml-namespace
        /// <summary>
        /// Uses the current table's own XML namespace when it has one. Otherwise it uses the given
        /// model name and the current topic's name, so currentIliTopic must be set as well as
        /// currentIliTable.
        /// </summary>
        internal string GetCurrentClassXmlName(string iliModelName)
        {
            if (!string.IsNullOrEmpty(currentIliTable.IliXmlNamespace))
            {
                return CreateClassXmlNamespace(currentIliTable.IliXmlNamespace, currentIliTable.IliTableName);
            }
            else
            {
                return CreateFullClassXmlNamespace(iliModelName, currentIliTopic.IliTopicName, currentIliTable.IliTableName);
            }
        }

        /// <summary>
        /// Same rule as GetCurrentClassXmlName, but for any table: the topic and model are found
        /// through the table rather than taken from the current state.
        /// </summary>
        internal string GetClassXmlName(ILI2.IliTable iliTable)
        {
            if (!string.IsNullOrEmpty(iliTable.IliXmlNamespace))
            {
                return CreateClassXmlNamespace(iliTable.IliXmlNamespace, iliTable.IliTableName);
            }
            else
            {
                ILI2.IliTopic iliTopic = iliTable.GetIliTopic();
                return CreateFullClassXmlNamespace(iliTopic.GetIliModel().ModelName, iliTopic.IliTopicName, iliTable.IliTableName);
            }
        }

        private string CreateClassXmlNamespace(string xmlNsAsString, string tableName)
        {
            return String.Format("{0}.{1}", xmlNsAsString, tableName);
        }

        private string CreateFullClassXmlNamespace(string iliModelName, string topicName, string tableName)
        {
            return String.Format("{0}.{1}.{2}", iliModelName, topicName, tableName);
        }

        #endregion xml-namespace

        #region Tid

        /// <summary>
        /// Replaces the list with a new one instead of emptying it in place, so a reference to the
        /// old list that is held elsewhere keeps its contents.
        /// </summary>
        internal void CreateNewGeomList()
        {
            this.geometryList = new GeometryList();
        }

        internal void CreateNewStructureList()
        {
            this.structureList = new StructureList();
        }

        internal string GetCurrentTopicTID()
        {
            // Topic ids use 0 as the first number and the topic Id as the second.
            return this.GetGeneratedTID(0, currentIliTopic.Id);
        }

        internal string GetTopicTID(ILI2.IliTopic iliTopic)
        {
            return this.GetGeneratedTID(0, iliTopic.Id);
        }

        internal string GetGeneratedObjectTID(long key)
        {
            // The first number is the current table's SortOrder, so objects of different tables
            // that have the same key still get different ids.
            return this.GetGeneratedTID(currentIliTable.SortOrder, key);
        }

        /// <summary>
        /// Example: firstId 7 and secondId 42 give the prefix followed by "007" and "00042". D3 and
        /// D5 set only minimum widths, so a larger value such as 1000 takes more digits and makes
        /// the id longer.
        /// </summary>
        private string GetGeneratedTID(long firstId, long secondId)
        {
            return string.Format("{0}{1:D3}{2:D5}", INTERLISOID, firstId, secondId);
        }

        #endregion Tid

        internal ValueMapper valueMapper;
    }

    internal sealed class TidRegister
    {
        private Dictionary<string, string> tidRegister = new Dictionary<string, string>();

        /// <summary>
        /// If the id is already registered, this returns false and leaves the register unchanged,
        /// whatever table it was registered for; otherwise it records the id and returns true.
        /// </summary>
        internal bool CheckTidAndRegister(string actualTID, string iliTableName)
        {
            string tableName = string.Empty;

            // The lookup has to come first, because Dictionary.Add throws on a key that is already
            // present.
            if (tidRegister.TryGetValue(actualTID, out tableName))
            {
                return false;
            }

            tidRegister.Add(actualTID, iliTableName);

            return true;
        }

        /// <summary>
        /// Returns true only when the id is registered and its table name matches exactly
        /// (string.Equals compares ordinally and is case-sensitive). The target object must
        /// therefore be registered before a reference to it is checked.
        /// </summary>
        internal bool CheckTidForReference(string tid, string iliRefTableName)
        {
            string tableName = string.Empty;

            if (tidRegister.TryGetValue(tid, out tableName) && tableName.Equals(iliRefTableName))
            {
                return true;
            }

            return false;
        }
    }


}
